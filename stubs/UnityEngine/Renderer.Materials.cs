// Stand-in for UnityEngine.Renderer's material array (Unity engine): the stand-in draws one submesh, so the
// array holds the renderer's own material.
namespace UnityEngine
{
    public partial class Renderer
    {
        public Material[] materials => m_Material == null ? new Material[0] : new[] { material };
    }
}
