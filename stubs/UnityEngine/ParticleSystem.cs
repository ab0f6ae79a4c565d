// Stand-in for UnityEngine.ParticleSystem (Unity engine): play state, time and simulation speed; no particles
// are simulated or drawn.
namespace UnityEngine
{
    public partial class ParticleSystem : Component
    {
        float m_SimulationSpeed = 1f;

        public bool loop = true;
        public bool playOnAwake = true;
        public bool isPlaying { get; private set; }
        public bool isPaused { get; private set; }
        public float time { get; set; }
        public MainModule main => new MainModule(this);

        public void Play() => Play(true);
        public void Play(bool withChildren) { isPlaying = true; isPaused = false; }
        public void Pause(bool withChildren) { isPlaying = false; isPaused = true; }
        public void Stop() => Stop(true);
        public void Stop(bool withChildren) { isPlaying = false; isPaused = false; time = 0f; }

        /// <summary>Moves the system on by t seconds (from the start when restart) and leaves it paused.</summary>
        public void Simulate(float t, bool withChildren, bool restart)
        {
            time = (restart ? 0f : time) + t * m_SimulationSpeed;
            isPlaying = false;
            isPaused = true;
        }

        public partial struct MainModule
        {
            readonly ParticleSystem m_System;
            internal MainModule(ParticleSystem system) { m_System = system; }
            public float simulationSpeed { get => m_System.m_SimulationSpeed; set => m_System.m_SimulationSpeed = value; }
        }
    }
}
