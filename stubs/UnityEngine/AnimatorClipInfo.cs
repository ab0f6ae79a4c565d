// Stand-in for UnityEngine.AnimatorClipInfo (Unity engine).
namespace UnityEngine
{
    public partial struct AnimatorClipInfo
    {
        internal AnimatorClipInfo(AnimationClip clip)
        {
            this.clip = clip;
        }

        public AnimationClip clip { get; }
    }
}
