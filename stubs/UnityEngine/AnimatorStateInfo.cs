// Stand-in for UnityEngine.AnimatorStateInfo (Unity engine): how far an Animator's state has played, and whether it loops.
namespace UnityEngine
{
    public partial struct AnimatorStateInfo
    {
        internal AnimatorStateInfo(float normalizedTime, bool loop)
        {
            this.normalizedTime = normalizedTime;
            this.loop = loop;
        }

        /// <summary>Whole part: passes completed; it grows past 1 when a clip that does not loop has ended.</summary>
        public float normalizedTime { get; }
        public bool loop { get; }
    }
}
