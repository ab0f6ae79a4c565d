// Stand-in for UnityEngine.RenderTexture (Unity engine): temporary render targets (a new one each time).
namespace UnityEngine
{
    public partial class RenderTexture
    {
        public static RenderTexture GetTemporary(int width, int height, int depthBuffer, RenderTextureFormat format)
            => new RenderTexture(width, height, depthBuffer, format);
        public static void ReleaseTemporary(RenderTexture temp) => temp?.Release();
    }
}
