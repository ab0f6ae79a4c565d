// Stand-in for UnityEngine.Application (Unity engine): paths set by the host (EngineHost.SetPaths), platform, Quit.
namespace UnityEngine
{
    public static partial class Application
    {
        internal static string s_DataPath, s_PersistentDataPath;

        public static string dataPath => s_DataPath;
        public static string persistentDataPath => s_PersistentDataPath;
        public static string streamingAssetsPath => s_DataPath + "/StreamingAssets";
        public static RuntimePlatform platform => EngineHost.Platform;
        public static bool isEditor => false;
        public static bool isPlaying => true;
        public static int targetFrameRate { get; set; } = -1;
        public static SystemLanguage systemLanguage { get; set; } = SystemLanguage.English;
        public static NetworkReachability internetReachability { get; set; } = NetworkReachability.ReachableViaLocalAreaNetwork;

        public static void Quit() => EngineHost.QuitRequested = true;
        /// <summary>
        /// OpenURL only logs the address here; Unity asks the operating system to open it.
        /// </summary>
        public static void OpenURL(string url) => Debug.Log("OpenURL: " + url);
    }
}
