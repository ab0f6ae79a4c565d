using UnityEngine;

namespace MyRichText
{
    public partial class RichText
    {
        /// <summary>
        /// Reads name="r,g,b,a" (or "r,g,b", opaque) from the head, each channel 0..255, as the
        /// items' own writer emits it; like the other formatHTML readers it takes the first match.
        /// </summary>
        private bool formatHTML_Color(string content, string head, out Color value)
        {
            value = Color.white;
            string valueStr;
            if (!formatHTML_String(content, head, out valueStr))
            {
                return false;
            }
            string[] parts = valueStr.Split(',');
            if (parts.Length != 3 && parts.Length != 4)
            {
                return false;
            }
            float[] channels = { 0, 0, 0, 255 };
            for (int i = 0; i < parts.Length; i++)
            {
                if (!float.TryParse(parts[i], out channels[i]))
                {
                    return false;
                }
            }
            value = new Color(channels[0] / 255f, channels[1] / 255f, channels[2] / 255f, channels[3] / 255f);
            return true;
        }
    }
}
