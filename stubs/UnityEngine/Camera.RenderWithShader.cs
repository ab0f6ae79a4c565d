// Stand-in for UnityEngine.Camera (Unity engine): rendering with a replacement shader draws nothing.
namespace UnityEngine
{
    public partial class Camera
    {
        public void RenderWithShader(Shader shader, string replacementTag) { }
    }
}
