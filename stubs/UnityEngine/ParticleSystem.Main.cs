// Stand-in for UnityEngine.ParticleSystem (Unity engine): the main module's settings (duration, loop, start delay,
// start rotation, scaling), emission and clearing, and Simulate with Unity's defaults. No particles are held.
namespace UnityEngine
{
    public partial class ParticleSystem
    {
        float m_Duration = 5f, m_StartDelay, m_StartRotation;
        ParticleSystemScalingMode m_ScalingMode = ParticleSystemScalingMode.Local;

        public float startDelay { get => m_StartDelay; set => m_StartDelay = value; }
        public bool enableEmission { get; set; } = true;

        public void Clear() => Clear(true);
        public void Clear(bool withChildren) { }
        public void Simulate(float t) => Simulate(t, true, true);

        public partial struct MainModule
        {
            public bool playOnAwake { get => m_System.playOnAwake; set => m_System.playOnAwake = value; }
            public bool loop { get => m_System.loop; set => m_System.loop = value; }
            public float duration { get => m_System.m_Duration; set => m_System.m_Duration = value; }
            public MinMaxCurve startDelay { get => m_System.m_StartDelay; set => m_System.m_StartDelay = value.constant; }
            public float startRotationMultiplier { get => m_System.m_StartRotation; set => m_System.m_StartRotation = value; }
            public ParticleSystemScalingMode scalingMode { get => m_System.m_ScalingMode; set => m_System.m_ScalingMode = value; }
        }
    }
}
