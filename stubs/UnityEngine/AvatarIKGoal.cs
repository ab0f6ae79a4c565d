// Stand-in for UnityEngine.AvatarIKGoal (Unity engine).
namespace UnityEngine
{
    public enum AvatarIKGoal { LeftFoot, RightFoot, LeftHand, RightHand }
}
