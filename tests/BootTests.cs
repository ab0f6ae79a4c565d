using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using LuaInterface;
using Servers;
using UnityEngine;
using UnityEngine.SceneManagement;
using VoxelBusters.NativePlugins;
using Xunit;

// Boot through the start (player/): path B's install, hot update, Lua's Main and error box; scene
// transitions, the platform bridges and the session log.
public class BootTests : IDisposable
{
    readonly string persistent = Path.Combine(Path.GetTempPath(), "boot_" + Guid.NewGuid().ToString("N"));
    readonly string cdn = Path.Combine(Path.GetTempPath(), "cdn_" + Guid.NewGuid().ToString("N"));
    UpdateServer server;

    // A server over a copy of the start's cdn folder, announcing the given version.
    UpdateServer Serve(string version)
    {
        string src = Path.Combine(Player.RepoRoot, "stubs", "servers", "cdn");
        foreach (string f in Directory.GetFiles(src, "*", SearchOption.AllDirectories))
        {
            string dest = Path.Combine(cdn, Path.GetRelativePath(src, f));
            Directory.CreateDirectory(Path.GetDirectoryName(dest));
            File.Copy(f, dest, true);
        }
        File.WriteAllText(Path.Combine(cdn, "version.txt"), version);
        return server = new UpdateServer(cdn, port).Start();
    }

    // A free port for this test's server (other runs on this machine may hold the config's).
    readonly int port = FreePort();

    static int FreePort()
    {
        var l = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
        l.Start();
        int p = ((System.Net.IPEndPoint)l.LocalEndpoint).Port;
        l.Stop();
        return p;
    }

    // One launch of the start over this test's persistent folder, until cond (default: Lua's Main ran).
    // After the first frame (GameStart has read the config) the version URL is moved to this test's port.
    bool Launch(Func<bool> until = null, bool pathA = false)
    {
        EngineHost.Reset();
        Player.Boot(persistent, pathA);
        EngineHost.Tick();
        if (!pathA)
            EngineGlobal.ConfigURL = EngineGlobal.ConfigURL.Replace(":" + Player.ServerPort() + "/", ":" + port + "/");
        return Player.Run(until ?? (Func<bool>)(() => UnityEngine.Object.FindObjectOfType<LuaLooper>() != null), 900);
    }

    // A fresh engine over the game's data, for the tests that need no boot.
    void Data()
    {
        EngineHost.Reset();
        EngineHost.SetPaths(Path.Combine(Player.RepoRoot, "Assets"), persistent);
    }

    string R(string rel) => Path.Combine(persistent, "R", rel);

    public void Dispose()
    {
        server?.Dispose();
        EngineHost.Reset();
        EngineGlobal.luaMode = EngineGlobal.LuaMode.ResourceMode;
        EngineGlobal.BundleMode = false;
        foreach (string d in new[] { persistent, cdn })
            if (Directory.Exists(d)) Directory.Delete(d, true);
    }

    [Fact]
    public void StartRunsBootBToLuaStartersMain()
    {
        Serve("1.0.0.0");
        Assert.True(Launch());
        Assert.NotNull(UnityEngine.Object.FindObjectOfType<LuaLooper>().GetComponent<GameMain_CSharp>());
        Assert.Equal(1.0, Convert.ToDouble(Singleton<LuaMgr>.Instance.lua["StarterVersion"]));
    }

    [Fact]
    public void FirstRunInstallsThePacksWithProgressAndIsSkippedNextTime()
    {
        Serve("1.0.0.0");
        var progress = new List<float>();
        Assert.True(Launch(() =>
        {
            var ui = UnityEngine.Object.FindObjectOfType<UIDownload>();
            if (ui) progress.Add(ui.sliderImage.fillAmount);
            return UnityEngine.Object.FindObjectOfType<LuaLooper>() != null;
        }));
        Assert.Contains(progress, p => p > 0f && p < 1f);
        Assert.True(File.Exists(R("Lua/LuaStarter.lua")));
        Assert.True(File.Exists(R("Bundle/placeholder.bytes")));
        Assert.True(File.Exists(R("FileList_Script.txt")) && File.Exists(R("FileList_Res.txt")));
        Assert.False(File.Exists(R("LuaPack_unkown.7z")));        // the copied pack is deleted after unpacking
        Assert.Equal("1.0.0.0", PlayerPrefs.GetString("__ResCode__"));

        File.WriteAllText(R("Bundle/placeholder.bytes"), "kept");
        int thrown = 0;                                           // the steps wait for the UI's load
        Application.LogCallback onLog = (message, trace, type) => thrown += type == LogType.Exception ? 1 : 0;
        Application.logMessageReceived += onLog;
        bool ran = Launch();
        Application.logMessageReceived -= onLog;
        Assert.True(ran);
        Assert.Equal(0, thrown);
        Assert.Equal("kept", File.ReadAllText(R("Bundle/placeholder.bytes")));
    }

    [Fact]
    public void AHudNumberSpawnsFromThePoolWithItsPrefabFromTheInstalledBundle()
    {
        Serve("1.0.0.0");
        Assert.True(Launch());
        Assert.Null(Resources.Load("UI/HudText.prefab"));       // only the installed bundle holds it
        var hud = new GameObject("Hud", typeof(RectTransform)).AddComponent<UHudTextEntryCurves>();
        hud.HudTextPath = "UI/HudText.prefab";
        hud.textParent = new GameObject("Digits", typeof(RectTransform)).GetComponent<RectTransform>();
        hud.SetCustomText("42", null, 1f, 0, 0f, 0f, null);
        Assert.Equal(new[] { "4", "2" }, hud.textParent.GetComponentsInChildren<UnityEngine.UI.Text>().Select(t => t.text));
    }

    [Fact]
    public void HotUpdateDownloadsCheckedFilesAppliesThemAndThenHasNothingToDo()
    {
        Serve("1.0.0.1");
        Assert.True(Launch());
        Assert.Equal(File.ReadAllText(Path.Combine(cdn, "script", "LuaStarter.lua")), File.ReadAllText(R("Lua/LuaStarter.lua")));
        Assert.Equal(2.0, Convert.ToDouble(Singleton<LuaMgr>.Instance.lua["StarterVersion"]));
        Assert.Equal("1.0.0.1", PlayerPrefs.GetString("__ResCode__"));
        Assert.Contains("GET script/LuaStarter.lua", server.Requests);
        Assert.DoesNotContain("GET res/placeholder.bytes", server.Requests); // same hash as the installed one
        Assert.False(Directory.Exists(R("Update")));

        server.Requests.Clear();
        server.Extra["uploadLog"] = "1";                         // and the server asks for the logs
        server.Extra["uploadUrl"] = server.BaseUrl + "upload";
        File.WriteAllText(R("Clover_LOG/battle.log"), "round 1");
        Assert.True(Launch());
        Assert.Equal(new[] { "GET version/1/0", "POST upload" }, server.Requests);
        Assert.Contains("\"file_name\":\"battle.log\"", server.Uploads.Single());
        Assert.False(File.Exists(R("Clover_LOG/battle.log")));
    }

    [Fact]
    public void UpdateManagerListsEveryNewFileWhenThereIsNoOldList()
    {
        Directory.CreateDirectory(persistent);
        var list = new UpdateFileList();
        list.Add("a.lua", "h", 1, false);
        string newList = Path.Combine(persistent, "new.txt");
        File.WriteAllText(newList, list.ToString());
        var diff = UpdateManager.GetShouldUpdateFileList(Path.Combine(persistent, "old.txt"), newList);
        Assert.Equal(new[] { "a.lua" }, diff.UpdateList.Select(u => u.name));
    }

    [Fact]
    public void UnreachableServerOrBrokenListEndsInTheErrorBoxWhoseOkQuits()
    {
        Func<UIErrorMsgBox> box = () => UnityEngine.Object.FindObjectOfType<UIErrorMsgBox>();
        Func<string> text = () => box().transform.Find("Role_bg/content/PromptTxt").GetComponent<TMPro.TextMeshProUGUI>().text;

        Assert.True(Launch(() => box() != null));               // no server: three version tries, then 2002
        Assert.Contains("2002", text());

        Serve("1.0.0.1").Extra["scriptListPath"] = "missing.txt";
        Assert.True(Launch(() => box() != null));
        Assert.Contains("2005", text());
        Assert.Equal(3, server.Requests.Count(r => r == "GET missing.txt"));
        box().transform.Find("Role_bg/BtnBox/buttonOk").GetComponent<ClickLongPressListener>().onClick(Vector2.zero);
        EngineHost.Tick();
        Assert.True(EngineHost.QuitRequested);
    }

    [Fact]
    public void LuaErrorOpensTheErrorBoxWhoseOkRestartsTheGame()
    {
        Serve("1.0.0.0");
        Assert.True(Launch());
        GameMain_CSharp first = UnityEngine.Object.FindObjectOfType<GameMain_CSharp>();
        Singleton<LuaMgr>.Instance.lua.DoString("function Fail(gameMain) gameMain:LuaError() end");
        Singleton<LuaMgr>.Instance.CallFunction("Fail", first);
        Func<UIErrorMsgBox> box = () => UnityEngine.Object.FindObjectOfType<UIErrorMsgBox>();
        Assert.True(Player.Run(() => box() != null, 60));
        box().transform.Find("Role_bg/BtnBox/buttonOk").GetComponent<ClickLongPressListener>().onClick(Vector2.zero);

        // Through ReStart_CSharp to a new GameMain_CSharp's GameStart, which reads the config again.
        Func<GameMain_CSharp> next = () => UnityEngine.Object.FindObjectOfType<GameMain_CSharp>();
        Assert.True(Player.Run(() => next() && next() != first && EngineGlobal.ConfigURL.Contains(":" + Player.ServerPort() + "/"), 300));
        EngineGlobal.ConfigURL = EngineGlobal.ConfigURL.Replace(":" + Player.ServerPort() + "/", ":" + port + "/");
        Assert.True(Player.Run(() => next().GetComponent<LuaLooper>() != null, 900));
        Assert.False(first);
        Assert.False(EngineGlobal.LuaError);
        Assert.False(SceneManager.GetSceneByName("ReStart_CSharp").IsValid());
    }

#if UNITY_ANDROID
    [Fact]
    public void AndroidNewPackageUpdateDownloadsTheApkAndHandsItToTheJavaInstaller()
    {
        Serve("2.0.0.0");                                          // a new major version: the box offers the package
        File.WriteAllText(Path.Combine(cdn, "res", "game.apk"), "apk");
        server.Extra["down"] = "type=3,url=" + server.BaseUrl + "res/game.apk,package=";
        Func<UIErrorMsgBox> box = () => UnityEngine.Object.FindObjectOfType<UIErrorMsgBox>();
        Assert.True(Launch(() => box() != null));
        AndroidJavaObject.Calls.Clear();
        box().transform.Find("Role_bg/BtnBox/buttonOk").GetComponent<ClickLongPressListener>().onClick(Vector2.zero);
        Assert.True(Player.Run(() => AndroidJavaObject.Calls.Any(c => c.member == "InstallApk"), 300));
        string apk = Application.persistentDataPath + "/down.apk";
        Assert.Equal("apk", File.ReadAllText(apk));
        Assert.Equal(("com.hm.updateapp.UpdateApp", apk), AndroidJavaObject.Calls.Where(c => c.member == "InstallApk").Select(c => (c.target, (string)c.args[0])).Single());
    }
#endif

    [Fact]
    public void BootARunsDMainWhichOpensAndClosesTheDecompressScene()
    {
        var loaded = new List<string>();
        var unloaded = new List<string>();
        Action<Scene, LoadSceneMode> onLoaded = (scene, mode) => loaded.Add(scene.name);
        Action<Scene> onUnloaded = scene => unloaded.Add(scene.name);
        var logs = new List<string>();
        SceneManager.sceneLoaded += onLoaded;
        SceneManager.sceneUnloaded += onUnloaded;
        GameMain.onLogCallback = (message, trace, type) => logs.Add(message);
        try
        {
            Assert.True(Launch(pathA: true));
            Assert.NotNull(UnityEngine.Object.FindObjectOfType<LuaLooper>().GetComponent<GameMain>());
            Assert.Contains("Decompress", loaded);
            Assert.Contains("Decompress", unloaded);
            Debug.Log("probe");
            Assert.Contains("probe", logs);                       // GameMain hands the engine's log on
        }
        finally
        {
            SceneManager.sceneLoaded -= onLoaded;
            SceneManager.sceneUnloaded -= onUnloaded;
            GameMain.onLogCallback = null;
        }
    }

    [Fact]
    public void GameMainRestartGoesThroughTheReStartSceneBackToBootA()
    {
        Assert.True(Launch(pathA: true));
        GameMain first = UnityEngine.Object.FindObjectOfType<GameMain>();
        Singleton<LuaMgr>.Instance.lua.DoString("function Again(gameMain) gameMain:Restart() end");
        Singleton<LuaMgr>.Instance.CallFunction("Again", first);
        Func<GameMain> next = () => UnityEngine.Object.FindObjectOfType<GameMain>();
        Assert.True(Player.Run(() => next() && next() != first && next().GetComponent<LuaLooper>() != null, 300));
        Assert.False(SceneManager.GetSceneByName("ReStart").IsValid());
        int heard = 0;
        GameMain.onLogCallback = (message, trace, type) => heard++;
        Debug.Log("probe");
        GameMain.onLogCallback = null;
        Assert.Equal(1, heard);                                   // only the running GameMain hands the log on
    }

    [Fact]
    public void SceneTransitionFadesLoadsTheTargetSceneAndRemovesItself()
    {
        Data();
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
        Data();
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
        Data();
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
        logs.EndLog();                                            // again, as each frame after a Lua error
        string[] lines = File.ReadAllLines(Path.Combine(UpdateManager_CSharp.LogDirPath, "session.log"));
        Assert.Equal(7, lines.Length);
        Assert.Equal("pack index Index6.bytes could not be read", lines[6]);
    }
}
