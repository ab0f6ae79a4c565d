// Stand-in for UnityEngine.RenderTexture (Unity engine): a temporary render target in the default format.
namespace UnityEngine
{
    public partial class RenderTexture
    {
        public static RenderTexture GetTemporary(int width, int height, int depthBuffer)
            => GetTemporary(width, height, depthBuffer, RenderTextureFormat.Default);
    }
}
