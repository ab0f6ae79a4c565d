using UnityEngine;

/// <summary>
/// Settings and clock values shared by the boot, Lua and resource code. GameMain fills the clock each frame
/// and the settings from the Origin/config resource.
/// </summary>
public static class EngineGlobal
{
    public enum LuaMode
    {
        ContentMode,
        ResourceMode,
        PackMode,
        LooseMode,
    }

    public static int FrameRate = 30;
    public static bool OnlineMode;
    public static bool LuaError;
    public static bool BundleMode;
    // Lua chunks come from Resources/Lua unless the boot code picks another mode.
    public static LuaMode luaMode = LuaMode.ResourceMode;

    public static string ConfigURL;
    public static int AppId;
    public static int PublishCode1;
    public static int PublishCode2;
    public static int PublishCode3;
    public static int PublishCode4;

    public static float FixedDeltaTime;
    public static int FixedDeltaTimeInt;
    public static float FixedTime;
    public static int FixedTimeInt;
    public static float TimeDelta;
    public static float Time;

    public static RuntimePlatform platform
    {
        get { return Application.platform; }
    }
}
