// Stand-in for UnityEngine.AnimatorStateInfo (Unity engine): the state an Animator is in and how far it has played.
namespace UnityEngine
{
    public partial struct AnimatorStateInfo
    {
        internal AnimatorStateInfo(int hash, float normalizedTime, float length, bool loop)
        {
            shortNameHash = fullPathHash = hash;
            this.normalizedTime = normalizedTime;
            this.length = length;
            this.loop = loop;
        }

        public int shortNameHash { get; }
        public int fullPathHash { get; }
        public int nameHash => fullPathHash;
        /// <summary>Whole part: passes completed; it grows past 1 when a clip that does not loop has ended.</summary>
        public float normalizedTime { get; }
        public float length { get; }
        public bool loop { get; }
        public bool IsName(string name) => Animator.StringToHash(name) == fullPathHash;
    }
}
