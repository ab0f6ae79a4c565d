// Stand-in for UnityEngine.SkinnedMeshRenderer (Unity engine): the root bone and the bones.
namespace UnityEngine
{
    public partial class SkinnedMeshRenderer
    {
        public Transform rootBone;
        public Transform[] bones = new Transform[0];
    }
}
