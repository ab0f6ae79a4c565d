using UnityEngine;
using System.Diagnostics;

public static class Debugger
{
    public static int Line = 0;
    public static bool LuaLoggerCall = false;

    public static bool LogEnable = true;

    public static string FilePath = string.Empty;

    /// <summary>
    /// Builds the message text: a null obj yields the literal "null", a string obj with at least
    /// one arg goes through string.Format, and anything else uses ToString, so
    /// GetLogString("{0}+1", 2) gives "2+1".
    /// </summary>
    public static string GetLogString(object obj, params object[] args)
    {
        if (obj == null)
        {
            return "null";
        }

        if (obj is string && args != null && args.Length > 0)
        {
            return string.Format(obj as string, args);
        }

        return obj.ToString();
    }

    /// <summary>
    /// Checks LogEnable before formatting, so when it is false no string is built; LogWarning and
    /// LogError follow the same gate.
    /// </summary>
    public static void Log(object obj, params object[] args)
    {
        if (LogEnable)
        {
            UnityEngine.Debug.Log(GetLogString(obj, args));
        }
    }

    public static void LogWarning(object obj, params object[] args)
    {
        if (LogEnable)
        {
            UnityEngine.Debug.LogWarning(GetLogString(obj, args));
        }
    }

    public static void LogError(object obj, params object[] args)
    {
        if (LogEnable)
        {
            UnityEngine.Debug.LogError(GetLogString(obj, args));
        }
    }
}
