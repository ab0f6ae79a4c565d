// Stand-in for UnityEngine.AnimationClip (Unity engine): a clip's length, looping and events; it holds no curves.
namespace UnityEngine
{
    public partial class AnimationClip : Object
    {
        public float length { get; set; }
        public bool isLooping { get; set; }
        public AnimationEvent[] events { get; set; } = new AnimationEvent[0];
    }
}
