// Stand-in for UnityEngine.Camera (Unity engine): the render texture a camera draws into.
namespace UnityEngine
{
    public partial class Camera
    {
        public RenderTexture targetTexture;
    }
}
