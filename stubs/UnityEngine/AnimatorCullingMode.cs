// Stand-in for UnityEngine.AnimatorCullingMode (Unity engine).
namespace UnityEngine
{
    public enum AnimatorCullingMode { AlwaysAnimate, CullUpdateTransforms, CullCompletely }
}
