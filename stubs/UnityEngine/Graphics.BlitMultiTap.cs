// Stand-in for UnityEngine.Graphics (Unity engine): a multi-tap blit draws nothing, as no render target holds pixels.
namespace UnityEngine
{
    public static partial class Graphics
    {
        public static void BlitMultiTap(Texture source, RenderTexture dest, Material mat, params Vector2[] offsets) { }
    }
}
