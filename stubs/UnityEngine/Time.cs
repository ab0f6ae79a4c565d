// Stand-in for UnityEngine.Time (Unity engine): the clock of the frame loop in EngineHost (a fixed step per frame).
namespace UnityEngine
{
    public static partial class Time
    {
        public static float time => (float)(EngineHost.s_InFixed ? EngineHost.s_FixedTime : EngineHost.s_Time);
        public static float deltaTime => EngineHost.s_InFixed ? fixedDeltaTime : EngineHost.s_DeltaTime;
        public static float unscaledTime => (float)EngineHost.s_Unscaled;
        public static float unscaledDeltaTime => EngineHost.s_UnscaledDelta;
        public static float realtimeSinceStartup => (float)EngineHost.s_Unscaled;
        public static float fixedTime => (float)EngineHost.s_FixedTime;
        public static float fixedDeltaTime { get; set; } = 0.02f;
        public static float timeScale { get; set; } = 1f;
        public static int frameCount => EngineHost.s_Frame;
    }
}
