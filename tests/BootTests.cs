using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using Servers;
using UnityEngine;
using UnityEngine.SceneManagement;
using VoxelBusters.NativePlugins;
using Xunit;

// Boot path B's install and update steps, joined on a GameObject as GameMain_CSharp's InitStep and
// UpdateStep join them (GameMain_CSharp itself waits for the cutscene area's DDirectorClass).
public class BootTests : IDisposable
{
    static readonly string Repo = FindRepo();
    readonly string persistent = Path.Combine(Path.GetTempPath(), "boot_" + Guid.NewGuid().ToString("N"));
    readonly string cdn = Path.Combine(Path.GetTempPath(), "cdn_" + Guid.NewGuid().ToString("N"));
    UpdateServer server;

    static string FindRepo()
    {
        string dir = AppContext.BaseDirectory;
        while (!Directory.Exists(Path.Combine(dir, "002_DCurve")))
            dir = Path.GetDirectoryName(dir.TrimEnd('/'));
        return dir;
    }

    [Serializable]
    class Config { public string configURL; public int appid; public int version1; public int version2; public int version4; }

    // A server over a copy of the start's cdn folder, announcing the given version.
    UpdateServer Serve(string version)
    {
        string src = Path.Combine(Repo, "stubs", "servers", "cdn");
        foreach (string f in Directory.GetFiles(src, "*", SearchOption.AllDirectories))
        {
            string dest = Path.Combine(cdn, Path.GetRelativePath(src, f));
            Directory.CreateDirectory(Path.GetDirectoryName(dest));
            File.Copy(f, dest, true);
        }
        File.WriteAllText(Path.Combine(cdn, "version.txt"), version);
        return server = new UpdateServer(cdn, new Uri(EngineGlobal.ConfigURL).Port).Start();
    }

    // A fresh launch over the game's data: the settings GameMain_CSharp.Initialize takes from the config.
    void Launch()
    {
        EngineHost.Reset();
        EngineHost.SetPaths(Path.Combine(Repo, "002_DCurve", "Assets"), persistent);
        EngineGlobal.luaMode = EngineGlobal.LuaMode.PackMode;
        Config c = JsonUtility.FromJson<Config>(Resources.Load<TextAsset>("Origin/config").text);
        EngineGlobal.ConfigURL = c.configURL;
        EngineGlobal.AppId = c.appid;
        EngineGlobal.PublishCode1 = c.version1;
        EngineGlobal.PublishCode2 = c.version2;
        EngineGlobal.PublishCode3 = int.Parse(MonoSingleton<SDKManager>.Instance.getChannelLoginNumber());
        EngineGlobal.PublishCode4 = c.version4;
    }

    // Ticks frames in real time (network replies come in real time) until cond holds.
    static bool Run(Func<bool> cond, int maxFrames = 900)
    {
        var clock = Stopwatch.StartNew();
        for (int i = 1; i <= maxFrames && !cond(); i++)
        {
            EngineHost.Tick();
            int wait = (int)(i * 1000.0 / 30 - clock.ElapsedMilliseconds);
            if (wait > 0) Thread.Sleep(wait);
        }
        return cond();
    }

    string R(string rel) => Path.Combine(persistent, "R", rel);

    public void Dispose()
    {
        server?.Dispose();
        EngineHost.Reset();
        EngineGlobal.luaMode = EngineGlobal.LuaMode.ResourceMode;
        foreach (string d in new[] { persistent, cdn })
            if (Directory.Exists(d)) Directory.Delete(d, true);
    }

    [Fact]
    public void SceneTransitionFadesLoadsTheTargetSceneAndRemovesItself()
    {
        Launch();
        SceneManager.RegisterBuilder("Battle", () => new GameObject("BattleRoot"));
        var loaded = new List<string>();
        Action<string> onLoaded = loaded.Add;
        SMTransition.actionSceneLoaded += onLoaded;
        try
        {
            Assert.True(SMSceneManager.Instance.LoadScreen("Battle"));
            EngineHost.RunFrames(3);
            var bar = UnityEngine.Object.FindObjectOfType<SMProgressBar>();
            Assert.InRange(bar.fadeProgress, 0.001f, 0.999f);   // fading in, target not loaded yet
            Assert.Null(GameObject.Find("BattleRoot"));
            Assert.False(SMSceneManager.Instance.LoadScreen("Battle"));  // one transition at a time
            Assert.True(EngineHost.RunUntil(() => !SMTransition.isLoading, 300));
            Assert.NotNull(GameObject.Find("BattleRoot"));
            Assert.Equal(new[] { "Battle" }, loaded);
            EngineHost.Tick();
            Assert.Null(UnityEngine.Object.FindObjectOfType<SMProgressBar>());
        }
        finally
        {
            SMTransition.actionSceneLoaded -= onLoaded;
        }
    }

    [Fact]
    public void SdkBridgeHandsTheLoginCallbackToSDKManager()
    {
        EngineHost.Reset();
        EngineHost.Platform = RuntimePlatform.Android;
        try
        {
            AndroidJavaObject.Calls.Clear();
            SDKManager sdk = MonoSingleton<SDKManager>.Instance;     // starts the bridge, which sets its listener
            var listener = (AndroidJavaProxy)AndroidJavaObject.Calls.Single(c => c.member == "setListener").args[0];
            var java = new Thread(() => listener.Invoke("loginSuccess", new object[] { "token-1" }));
            java.Start();
            java.Join();
            Assert.True(sdk.IsLogin);
            Assert.Equal("token-1", sdk.Token);
            listener.Invoke("switchUserAccount", new object[] { "1" });
            Assert.False(sdk.IsLogin);
        }
        finally
        {
            EngineHost.Platform = RuntimePlatform.LinuxPlayer;
        }
    }

    [Fact]
    public void WebControllOpensAndClosesItsWebView()
    {
        Launch();
        new GameObject("UICanvas", typeof(RectTransform));        // the scene's UI canvas, which UIManager takes up
        MonoSingleton<UIManager>.Instance.ToString();
        var web = new GameObject("Web", typeof(RectTransform)).AddComponent<WebControll>();
        web.transform.SetParent(UIManager.GetUIRoot(), false);
        int shown = 0;
        web.Init(() => shown++);
        web.OpenURL("http://127.0.0.1/notice");
        WebView view = web.GetComponent<WebView>();
        Assert.True(view.Visible);
        Assert.Equal(new[] { "http://127.0.0.1/notice" }, view.Requests);
        EngineHost.Tick();
        Assert.Equal(1, shown);

        web.CloseWeb();
        Assert.False(view.Visible);
        EngineHost.Tick();
        Assert.Null(web.GetComponent<WebView>());
        web.OpenURL("http://127.0.0.1/notice");                  // a fresh view after closing
        Assert.NotSame(view, web.GetComponent<WebView>());
    }

    [Fact]
    public void LogManagerWritesTheSessionLogOfWhatTheLoaderLogged()
    {
        Launch();
        MonoNewSingleton<UpdateManager_CSharp>.Instance.InitVersion();
        LogManager logs = MonoNewSingleton<LogManager>.Instance;
        EngineHost.Tick();                                        // Start hooks the loader's log
        logs.StartLog("session.log");
        UnitySolution.AutoPackLoader loader = UnitySolution.AutoPackLoader.Instance;
        loader.Initialise(UpdateManager_CSharp.BundlePath, UnitySolution.LoadType.Persistance);
        for (int i = 0; i < 7; i++)
            loader.LoadPackData("Index" + i + ".bytes", null);
        EngineHost.Tick();
        logs.EndLog();                                            // writes the rest
        string[] lines = File.ReadAllLines(Path.Combine(UpdateManager_CSharp.LogDirPath, "session.log"));
        Assert.Equal(7, lines.Length);
        Assert.Equal("pack index Index6.bytes could not be read", lines[6]);
    }
}
