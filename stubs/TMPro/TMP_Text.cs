// Stand-in for TextMeshPro's TMP_Text: holds the text and measures it with the engine stand-in Font's plain
// metrics (half the font size wide below U+0080, the full size at or above it; a line is the font size high);
// nothing is drawn.
using UnityEngine;

namespace TMPro
{
    public partial class TMP_Text : UnityEngine.UI.Graphic
    {
        public string text;
        public float fontSize = 36;

        public Vector2 GetPreferredValues(string text) => GetPreferredValues(text, float.PositiveInfinity, float.PositiveInfinity);

        /// <summary>
        /// Width and height of the text laid out in lines no wider than width.
        /// </summary>
        public Vector2 GetPreferredValues(string text, float width, float height)
        {
            float line = 0, widest = 0;
            int lines = 1;
            foreach (char c in text ?? "")
            {
                float w = c < 0x80 ? fontSize / 2 : fontSize;
                if (c == '\n' || line + w > width) { lines++; line = 0; if (c == '\n') continue; }
                line += w;
                if (line > widest) widest = line;
            }
            return new Vector2(widest, lines * fontSize);
        }
    }
}
