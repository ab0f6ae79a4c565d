// Stand-in for UnityEngine.Animation (Unity engine): playing the default clip.
namespace UnityEngine
{
    public partial class Animation
    {
        public bool Play()
        {
            if (clip == null) return false;
            if (this[clip.name] == null) AddClip(clip, clip.name);
            return Play(clip.name);
        }
    }
}
