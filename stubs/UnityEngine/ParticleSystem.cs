// Stand-in for UnityEngine.ParticleSystem (Unity engine): play state only; no particles are simulated.
namespace UnityEngine
{
    public partial class ParticleSystem : Component
    {
        public bool loop = true;
        public bool playOnAwake = true;
        public bool isPlaying { get; private set; }

        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;
    }
}
