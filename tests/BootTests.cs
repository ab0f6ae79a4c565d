using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using Servers;
using UnityEngine;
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

    bool Install(Action<UIDownload> watch = null)
    {
        bool done = false;
        var init = new GameObject("GameMain").AddComponent<InitGame_CSharp>();
        init.InitFinished = () => done = true;
        return Run(() => { var ui = UnityEngine.Object.FindObjectOfType<UIDownload>(); if (ui && watch != null) watch(ui); return done; });
    }

    bool Update(Func<bool> until = null)
    {
        bool done = false;
        var update = new GameObject("GameMain").AddComponent<UpdateGame_CSharp>();
        update.UpdateFinished = () => done = true;
        return Run(until ?? (() => done));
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
    public void FirstRunInstallsThePacksWithProgressAndIsSkippedNextTime()
    {
        Launch();
        var progress = new List<float>();
        Assert.True(Install(ui => progress.Add(ui.sliderImage.fillAmount)));
        Assert.Contains(progress, p => p > 0f && p < 1f);
        Assert.True(File.Exists(R("Lua/LuaStarter.lua")));
        Assert.True(File.Exists(R("Bundle/placeholder.bytes")));
        Assert.True(File.Exists(R("FileList_Script.txt")) && File.Exists(R("FileList_Res.txt")));
        Assert.False(File.Exists(R("LuaPack_unkown.7z")));        // the copied pack is deleted after unpacking
        Assert.Equal("1.0.0.0", PlayerPrefs.GetString("__ResCode__"));

        File.WriteAllText(R("Bundle/placeholder.bytes"), "kept");
        Launch();
        Assert.True(Install());
        Assert.Equal("kept", File.ReadAllText(R("Bundle/placeholder.bytes")));
    }

    [Fact]
    public void HotUpdateDownloadsCheckedFilesAppliesThemAndThenHasNothingToDo()
    {
        Launch();
        Assert.True(Install());
        Serve("1.0.0.1");
        Assert.True(Update());
        Assert.Equal(File.ReadAllText(Path.Combine(cdn, "script", "LuaStarter.lua")), File.ReadAllText(R("Lua/LuaStarter.lua")));
        Assert.Equal("1.0.0.1", PlayerPrefs.GetString("__ResCode__"));
        Assert.Contains("GET script/LuaStarter.lua", server.Requests);
        Assert.DoesNotContain("GET res/placeholder.bytes", server.Requests); // same hash as the installed one
        Assert.False(Directory.Exists(R("Update")));

        server.Requests.Clear();
        Launch();
        Assert.True(Install());
        Assert.True(Update());
        Assert.Equal(new[] { "GET version/1/0" }, server.Requests);
    }

    [Fact]
    public void UnreachableServerOrBrokenListEndsInTheErrorBoxWhoseOkQuits()
    {
        Func<UIErrorMsgBox> box = () => UnityEngine.Object.FindObjectOfType<UIErrorMsgBox>();
        Func<string> text = () => box().transform.Find("Role_bg/content/PromptTxt").GetComponent<TMPro.TextMeshProUGUI>().text;

        Launch();
        Assert.True(Install());
        Assert.True(Update(() => box() != null));                // no server: three version tries, then 2002
        Assert.Contains("2002", text());

        Launch();
        Serve("1.0.0.1").Extra["scriptListPath"] = "missing.txt";
        Assert.True(Install());
        Assert.True(Update(() => box() != null));
        Assert.Contains("2005", text());
        Assert.Equal(3, server.Requests.Count(r => r == "GET missing.txt"));
        box().transform.Find("Role_bg/BtnBox/buttonOk").GetComponent<ClickLongPressListener>().onClick(Vector2.zero);
        EngineHost.Tick();
        Assert.True(EngineHost.QuitRequested);
    }
}
