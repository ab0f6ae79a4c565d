// Stand-in for UnityEngine.AvatarTarget (Unity engine).
namespace UnityEngine
{
    public enum AvatarTarget { Root, Body, LeftFoot, RightFoot, LeftHand, RightHand }
}
