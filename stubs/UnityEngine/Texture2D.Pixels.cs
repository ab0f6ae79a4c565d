// Stand-in for UnityEngine.Texture2D (Unity engine): the format constructor and pixel writes.
namespace UnityEngine
{
    public partial class Texture2D
    {
        public Texture2D(int width, int height, TextureFormat textureFormat, bool mipChain) : this(width, height) { }

        public void SetPixel(int x, int y, Color color) => m_Pixels[y * width + x] = color;

        public void Apply() { }
    }
}
