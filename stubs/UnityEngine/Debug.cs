// Stand-in for UnityEngine.Debug (Unity engine): logs to the console and to Application.logMessageReceived.
using System;

namespace UnityEngine
{
    public sealed partial class Debug
    {
        /// <summary>
        /// This is always false here; Unity reports true in the editor and in development builds.
        /// </summary>
        public static bool isDebugBuild => false;

        public static void Log(object message) => Write(LogType.Log, message);
        public static void LogWarning(object message) => Write(LogType.Warning, message);
        public static void LogError(object message) => Write(LogType.Error, message);
        public static void LogException(Exception exception) => Write(LogType.Exception, exception);

        static void Write(LogType type, object message)
        {
            string text = message?.ToString() ?? "Null";
            string trace = message is Exception ex ? ex.StackTrace ?? "" : "";
            if (type == LogType.Log) Console.Out.WriteLine(text);
            else Console.Error.WriteLine(type + ": " + text);
            Application.Notify(text, trace, type);
        }
    }
}
