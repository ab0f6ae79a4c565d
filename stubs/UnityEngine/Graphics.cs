// Stand-in for UnityEngine.Graphics (Unity engine): blits draw nothing, as no render target holds pixels.
namespace UnityEngine
{
    public static partial class Graphics
    {
        public static void Blit(Texture source, RenderTexture dest) { }
        public static void Blit(Texture source, RenderTexture dest, Material mat, int pass = -1) { }
    }
}
