// Stand-in for UnityEngine.ParticleSystem.RotationOverLifetimeModule (Unity engine): its switch and the
// multipliers per axis, kept on the system.
namespace UnityEngine
{
    public partial class ParticleSystem
    {
        bool m_RotationEnabled;
        Vector3 m_RotationMultiplier;

        public RotationOverLifetimeModule rotationOverLifetime => new RotationOverLifetimeModule(this);

        public partial struct RotationOverLifetimeModule
        {
            readonly ParticleSystem m_System;
            internal RotationOverLifetimeModule(ParticleSystem system) { m_System = system; }
            public bool enabled { get => m_System.m_RotationEnabled; set => m_System.m_RotationEnabled = value; }
            public float xMultiplier { get => m_System.m_RotationMultiplier.x; set => m_System.m_RotationMultiplier.x = value; }
            public float yMultiplier { get => m_System.m_RotationMultiplier.y; set => m_System.m_RotationMultiplier.y = value; }
            public float zMultiplier { get => m_System.m_RotationMultiplier.z; set => m_System.m_RotationMultiplier.z = value; }
        }
    }
}
