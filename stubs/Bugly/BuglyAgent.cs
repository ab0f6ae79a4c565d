// Stand-in for Tencent Bugly's BuglyAgent: there is no crash-report service here; the settings go nowhere and the logs are printed.
using System;

public static class BuglyAgent
{
    public static void InitWithAppId(string appId) { }

    public static void EnableExceptionHandler() { }

    public static void ConfigDefault(string channel, string version, string user, long delay) { }

    public static void SetUserId(string userId) { }

    public static void PrintLog(LogSeverity level, string message)
    {
        Console.WriteLine("[Bugly " + level + "] " + message);
    }
}
