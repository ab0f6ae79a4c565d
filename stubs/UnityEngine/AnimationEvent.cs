// Stand-in for UnityEngine.AnimationEvent (Unity engine): a function sent to the animated object at a time of its clip.
namespace UnityEngine
{
    public partial class AnimationEvent
    {
        public string functionName;
        public float time;
        public string stringParameter;
    }
}
