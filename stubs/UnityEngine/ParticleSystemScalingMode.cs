// Stand-in for UnityEngine.ParticleSystemScalingMode (Unity engine).
namespace UnityEngine
{
    public enum ParticleSystemScalingMode { Hierarchy, Local, Shape }
}
