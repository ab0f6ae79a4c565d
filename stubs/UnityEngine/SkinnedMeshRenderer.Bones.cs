// Stand-in for UnityEngine.SkinnedMeshRenderer (Unity engine): the root bone.
namespace UnityEngine
{
    public partial class SkinnedMeshRenderer
    {
        public Transform rootBone;
    }
}
