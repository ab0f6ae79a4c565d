// Stand-in for UnityEngine.SleepTimeout (Unity engine).
namespace UnityEngine
{
    public sealed partial class SleepTimeout
    {
        public const int NeverSleep = -1;
        public const int SystemSetting = -2;
    }
}
