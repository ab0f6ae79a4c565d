// Stand-in for UnityEngine.AnimationState (Unity engine): a clip's state in a legacy Animation component.
namespace UnityEngine
{
    public partial class AnimationState
    {
        public AnimationClip clip { get; internal set; }
        public string name { get; internal set; }
        public float time { get; set; }
        public float weight { get; set; }
        public float speed { get; set; } = 1f;
        public bool enabled { get; set; }
        public WrapMode wrapMode { get; set; }
    }
}
