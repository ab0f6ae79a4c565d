// Stand-in for UnityEngine.AudioSource (Unity engine): a player's settings and play state; no sound is made.
namespace UnityEngine
{
    public partial class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1f;
        public float pitch = 1f;
        public bool loop;
        public bool mute;
        public float spatialBlend;
        public AudioRolloffMode rolloffMode;
        public float time;
        public int timeSamples;
        public bool isPlaying { get; private set; }

        public void Play()
        {
            // This stays true until Stop or Pause; Unity clears it once a non-looping clip ends.
            isPlaying = clip != null;
        }

        public void Stop()
        {
            isPlaying = false;
            time = 0;
            timeSamples = 0;
        }

        public void Pause()
        {
            isPlaying = false;
        }

        public void UnPause()
        {
            isPlaying = clip != null;
        }
    }
}
