// Stand-in for UnityEngine.Profiling.Profiler (Unity engine): samples mark nothing, there is no profiler.
namespace UnityEngine.Profiling
{
    public static partial class Profiler
    {
        public static void BeginSample(string name) { }
        public static void EndSample() { }
    }
}
