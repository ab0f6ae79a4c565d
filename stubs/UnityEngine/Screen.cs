// Stand-in for UnityEngine.Screen (Unity engine): the size the host sets (EngineHost.ScreenWidth/Height).
namespace UnityEngine
{
    public sealed partial class Screen
    {
        public static int width => EngineHost.ScreenWidth;
        public static int height => EngineHost.ScreenHeight;
        public static int sleepTimeout { get; set; } = SleepTimeout.SystemSetting;
    }
}
