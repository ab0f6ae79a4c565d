using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using Servers;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// The start: does the Unity player's part. It points the engine at the game's folders, registers the
/// scenes the code loads, starts the stand-in update and game servers, loads StartMain with the starter that
/// calls GameStart, and ticks frames in real time until Application.Quit or the frame limit.
/// Usage: player [--frames N] [--persistent DIR] [--path A|B]
/// </summary>
public static class Player
{
    /// <summary>
    /// First launch only: a restart reaches GameStart through ReStartGame_CSharp instead.
    /// </summary>
    public class GameStarter : MonoBehaviour
    {
        void Start()
        {
            FindObjectOfType<GameMain_CSharp>().GameStart();
            Destroy(gameObject);
        }
    }

    public static string RepoRoot
    {
        get
        {
            string dir = AppContext.BaseDirectory;
            while (!Directory.Exists(Path.Combine(dir, "Assets")))
                dir = Path.GetDirectoryName(dir.TrimEnd('/', '\\'));
            return dir;
        }
    }

    // The player the build is for (-p:UnityPlatform): what Application.platform reports.
#if UNITY_ANDROID
    public const RuntimePlatform Platform = RuntimePlatform.Android;
#elif UNITY_IOS
    public const RuntimePlatform Platform = RuntimePlatform.IPhonePlayer;
#else
    public const RuntimePlatform Platform = RuntimePlatform.LinuxPlayer;
#endif

    [Serializable]
    class Config
    {
        public string configURL;
    }

    /// <summary>
    /// The port of the update server that the game's config points at (Resources/Origin/config).
    /// </summary>
    public static int ServerPort()
    {
        return new Uri(JsonUtility.FromJson<Config>(Resources.Load<TextAsset>("Origin/config").text).configURL).Port;
    }

    public static void RegisterScenes()
    {
        // The game's scenes hold the object pool beside GameMain.
        SceneManager.RegisterBuilder("StartMain", () =>
        {
            new GameObject("PoolManager").AddComponent<PoolManager>();
            new GameObject("GameMain").AddComponent<GameMain_CSharp>();
        });
        SceneManager.RegisterBuilder("ZMyLuaTest", () =>
        {
            new GameObject("PoolManager").AddComponent<PoolManager>();
            new GameObject("GameMain").AddComponent<GameMain>();
        });
        SceneManager.RegisterBuilder("ReStart", () => new GameObject("ReStart").AddComponent<ReStartGame>());
        SceneManager.RegisterBuilder("ReStart_CSharp", () => new GameObject("ReStart").AddComponent<ReStartGame_CSharp>());
        SceneManager.RegisterBuilder("Decompress", () =>
        {
            GameObject root = new GameObject("DecompressRoot");
            root.AddComponent<DecompressRoot>();
            DeCompressWnd wnd = new GameObject("DeCompressWnd", typeof(RectTransform)).AddComponent<DeCompressWnd>();
            wnd.transform.SetParent(root.transform, false);
            wnd.title = new GameObject("Title", typeof(RectTransform)).AddComponent<UnityEngine.UI.Text>();
            wnd.title.transform.SetParent(wnd.transform, false);
            wnd.progress = new GameObject("Progress", typeof(RectTransform)).AddComponent<UnityEngine.UI.Slider>();
            wnd.progress.transform.SetParent(wnd.transform, false);
        });
    }

    /// <summary>
    /// Points the engine at the game's data and the given writable folder, and loads the first scene:
    /// StartMain (boot path B, GameMain_CSharp) or, for path A, ZMyLuaTest (GameMain, which starts itself).
    /// </summary>
    public static void Boot(string persistentDataPath, bool pathA = false)
    {
        EngineHost.SetPaths(Path.Combine(RepoRoot, "Assets"), persistentDataPath);
        EngineHost.Platform = Platform;
        // The build's settings: Lua ships packed and assets in bundles, installed and hot-updated under
        // persistentDataPath; what ships only in Resources (Origin/*) still loads from there.
        EngineGlobal.luaMode = EngineGlobal.LuaMode.PackMode;
        EngineGlobal.BundleMode = true;
        RegisterScenes();
        if (pathA)
        {
            SceneManager.LoadScene("ZMyLuaTest");
            return;
        }
        SceneManager.LoadScene("StartMain");
        // Outside the scene, so that the load keeps it and a reload of StartMain brings no second one.
        GameObject starter = new GameObject("GameStarter");
        UnityEngine.Object.DontDestroyOnLoad(starter);
        starter.AddComponent<GameStarter>();
    }

    /// <summary>
    /// Ticks frames at the target frame rate in real time (network replies arrive in real time)
    /// until cond holds or maxFrames have run; maxFrames 0 means no limit.
    /// </summary>
    public static bool Run(Func<bool> cond, int maxFrames)
    {
        Stopwatch clock = Stopwatch.StartNew();
        for (int i = 0; maxFrames == 0 || i < maxFrames; i++)
        {
            if (cond() || EngineHost.QuitRequested)
                return cond();
            // A frame lasts at least its step: game time never runs ahead of real time.
            double start = clock.Elapsed.TotalSeconds;
            EngineHost.Tick();
            double step = Application.targetFrameRate > 0 ? 1.0 / Application.targetFrameRate : EngineHost.FrameStep;
            int wait = (int)((start + step - clock.Elapsed.TotalSeconds) * 1000);
            if (wait > 0)
                Thread.Sleep(wait);
        }
        return cond();
    }

    static int Main(string[] args)
    {
        int frames = 0;
        bool pathA = false;
        string persistent = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "GameClient");
        for (int i = 0; i + 1 < args.Length; i += 2)
        {
            if (args[i] == "--frames") frames = int.Parse(args[i + 1]);
            else if (args[i] == "--persistent") persistent = args[i + 1];
            else if (args[i] == "--path") pathA = args[i + 1] == "A";
        }
        Boot(persistent, pathA);
        var gameServer = new GameServer();
        using (var updateServer = new UpdateServer(Path.Combine(RepoRoot, "stubs", "servers", "cdn"), ServerPort()).Start())
        {
            // The version JSON's "server" names the game server; it goes to UpdateManager_CSharp.ServerList.
            updateServer.Extra["server"] = "127.0.0.1:" + gameServer.Start();
            Run(() => false, frames);
        }
        gameServer.Stop();
        return 0;
    }
}
