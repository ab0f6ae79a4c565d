// Stand-in for UnityEngine.AudioClip (Unity engine): a clip's length; the sound data is not in the repository.
namespace UnityEngine
{
    public partial class AudioClip : Object
    {
        public float length;
        public int samples;
    }
}
