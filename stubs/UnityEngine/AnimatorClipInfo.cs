// Stand-in for UnityEngine.AnimatorClipInfo (Unity engine).
namespace UnityEngine
{
    public partial struct AnimatorClipInfo
    {
        internal AnimatorClipInfo(AnimationClip clip, float weight)
        {
            this.clip = clip;
            this.weight = weight;
        }

        public AnimationClip clip { get; }
        public float weight { get; }
    }
}
