// Stand-in for UnityEngine.Texture2D (Unity engine): block pixel reads and writes, and packing textures into
// this one as an atlas: rows left to right, the atlas the smallest power of two (up to maxSize) that holds them,
// each texture's normalized rect handed back (scaled down when they don't fit).
namespace UnityEngine
{
    public partial class Texture2D
    {
        public Color[] GetPixels(int x, int y, int blockWidth, int blockHeight)
        {
            var block = new Color[blockWidth * blockHeight];
            for (int j = 0; j < blockHeight; j++)
                for (int i = 0; i < blockWidth; i++) block[j * blockWidth + i] = GetPixel(x + i, y + j);
            return block;
        }

        public void SetPixels(Color[] colors) => SetPixels(0, 0, width, height, colors);
        public void SetPixels(int x, int y, int blockWidth, int blockHeight, Color[] colors)
        {
            for (int j = 0; j < blockHeight; j++)
                for (int i = 0; i < blockWidth; i++) SetPixel(x + i, y + j, colors[j * blockWidth + i]);
        }

        public Rect[] PackTextures(Texture2D[] textures, int padding, int maximumAtlasSize)
        {
            var rects = new Rect[textures.Length];
            int size = 1, scale = 1;
            while (!Place(textures, padding, size, scale, rects))
                if (size < maximumAtlasSize) size *= 2; else scale *= 2;
            int w = 1, h = 1;
            foreach (Rect r in rects) { while (w < r.xMax) w *= 2; while (h < r.yMax) h *= 2; }
            width = w; height = h; m_Pixels = new Color[w * h];
            for (int k = 0; k < textures.Length; k++)
            {
                Rect r = rects[k];
                for (int j = 0; j < (int)r.height; j++)
                    for (int i = 0; i < (int)r.width; i++)
                        SetPixel((int)r.x + i, (int)r.y + j, textures[k].GetPixel(i * scale, j * scale));
                rects[k] = new Rect(r.x / w, r.y / h, r.width / w, r.height / h);
            }
            return rects;
        }

        // Lays the textures (shrunk by scale) out in rows inside a size x size square; false when they don't fit.
        static bool Place(Texture2D[] textures, int padding, int size, int scale, Rect[] rects)
        {
            int x = 0, y = 0, row = 0;
            for (int k = 0; k < textures.Length; k++)
            {
                int tw = Mathf.Max(1, textures[k].width / scale), th = Mathf.Max(1, textures[k].height / scale);
                if (x > 0 && x + tw > size) { x = 0; y += row + padding; row = 0; }
                if (x + tw > size || y + th > size) return false;
                rects[k] = new Rect(x, y, tw, th);
                x += tw + padding;
                row = Mathf.Max(row, th);
            }
            return true;
        }
    }
}
