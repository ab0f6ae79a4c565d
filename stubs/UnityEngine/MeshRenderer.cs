// Stand-in for UnityEngine.MeshRenderer (Unity engine).
namespace UnityEngine
{
    public partial class MeshRenderer : Renderer
    {
    }
}
