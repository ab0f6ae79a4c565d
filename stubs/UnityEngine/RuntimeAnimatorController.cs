// Stand-in for UnityEngine.RuntimeAnimatorController (Unity engine): the clips of a controller; each is a state of the same name.
namespace UnityEngine
{
    public partial class RuntimeAnimatorController : Object
    {
        public AnimationClip[] animationClips { get; set; } = new AnimationClip[0];
    }
}
