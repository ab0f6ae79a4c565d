// Stand-in for Tencent Bugly's BuglyAgent: there is no crash-report service here; it keeps what it was told and prints the logs.
using System;

public static class BuglyAgent
{
    public static string AppId;
    public static bool ExceptionHandlerEnabled;
    public static string Channel;
    public static string Version;
    public static string User;
    public static long Delay;
    public static string UserId;

    public static void InitWithAppId(string appId) { AppId = appId; }

    public static void EnableExceptionHandler() { ExceptionHandlerEnabled = true; }

    public static void ConfigDefault(string channel, string version, string user, long delay)
    {
        Channel = channel;
        Version = version;
        User = user;
        Delay = delay;
    }

    public static void SetUserId(string userId) { UserId = userId; }

    public static void PrintLog(LogSeverity level, string message)
    {
        Console.WriteLine("[Bugly " + level + "] " + message);
    }
}
