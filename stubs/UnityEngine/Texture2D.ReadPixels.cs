// Stand-in for UnityEngine.Texture2D (Unity engine): reading the active render target; nothing is drawn into
// render targets, so the pixels read are transparent.
namespace UnityEngine
{
    public partial class Texture2D
    {
        public void ReadPixels(Rect source, int destX, int destY)
        {
            for (int y = 0; y < (int)source.height; y++)
                for (int x = 0; x < (int)source.width; x++)
                    if (destX + x < width && destY + y < height) m_Pixels[(destY + y) * width + destX + x] = Color.clear;
        }
    }
}
