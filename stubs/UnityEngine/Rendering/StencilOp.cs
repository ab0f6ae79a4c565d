// Stand-in for UnityEngine.Rendering.StencilOp (Unity engine).
namespace UnityEngine.Rendering
{
    public enum StencilOp
    {
        Keep = 0,
        Zero = 1,
        Replace = 2
    }
}
