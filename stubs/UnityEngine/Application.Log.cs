// Stand-in for UnityEngine.Application's log events (Unity engine), fired by Debug.Log*.
namespace UnityEngine
{
    public static partial class Application
    {
        public delegate void LogCallback(string condition, string stackTrace, LogType type);
        public static event LogCallback logMessageReceived;

        internal static void Notify(string text, string trace, LogType type)
        {
            logMessageReceived?.Invoke(text, trace, type);
        }
    }
}
