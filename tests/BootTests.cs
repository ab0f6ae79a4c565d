using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Servers;
using UnityEngine;
using Xunit;

// Boot path B through the start (player/): first-run install, hot update, Lua's Main, the error box.
public class BootTests : IDisposable
{
    readonly string persistent = Path.Combine(Path.GetTempPath(), "boot_" + Guid.NewGuid().ToString("N"));
    readonly string cdn = Path.Combine(Path.GetTempPath(), "cdn_" + Guid.NewGuid().ToString("N"));
    UpdateServer server;

    // A server over a copy of the start's cdn folder, announcing the given version.
    UpdateServer Serve(string version)
    {
        foreach (string f in Directory.GetFiles(Path.Combine(Player.RepoRoot, "stubs", "servers", "cdn"), "*", SearchOption.AllDirectories))
        {
            string dest = Path.Combine(cdn, Path.GetRelativePath(Path.Combine(Player.RepoRoot, "stubs", "servers", "cdn"), f));
            Directory.CreateDirectory(Path.GetDirectoryName(dest));
            File.Copy(f, dest, true);
        }
        File.WriteAllText(Path.Combine(cdn, "version.txt"), version);
        return server = new UpdateServer(cdn, Player.ServerPort()).Start();
    }

    // One launch of the start with this test's persistent folder; true once Lua's Main has run.
    bool Launch(Func<bool> until = null, int frames = 900)
    {
        EngineHost.Reset();
        Player.Boot(persistent);
        return Player.Run(until ?? (() => UnityEngine.Object.FindObjectOfType<LuaLooper>() != null), frames);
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
    public void StartRunsBootBToLuaStartersMain()
    {
        Serve("1.0.0.0");
        Assert.True(Launch());
        var looper = UnityEngine.Object.FindObjectOfType<LuaLooper>();
        Assert.NotNull(looper.GetComponent<GameMain_CSharp>());   // Main(gameMain) started Lua on GameMain's object
        Assert.Equal(1.0, Singleton<LuaMgr>.Instance.lua["StarterVersion"]);
    }

    [Fact]
    public void FirstRunInstallsThePacksWithProgressAndIsSkippedNextTime()
    {
        Serve("1.0.0.0");
        var progress = new List<float>();
        Assert.True(Launch(() =>
        {
            var ui = UnityEngine.Object.FindObjectOfType<UIDownload>();
            if (ui != null) progress.Add(ui.sliderImage.fillAmount);
            return UnityEngine.Object.FindObjectOfType<LuaLooper>() != null;
        }));
        Assert.Contains(progress, p => p > 0f && p < 1f);
        Assert.True(File.Exists(R("Lua/LuaStarter.lua")));
        Assert.True(File.Exists(R("Bundle/placeholder.bytes")));
        Assert.True(File.Exists(R("FileList_Script.txt")) && File.Exists(R("FileList_Res.txt")));
        Assert.False(File.Exists(R("LuaPack_unkown.7z")));        // the copied pack is deleted after unpacking
        Assert.Equal("1.0.0.0", PlayerPrefs.GetString("__ResCode__"));

        File.WriteAllText(R("Bundle/placeholder.bytes"), "kept");
        Assert.True(Launch());
        Assert.Equal("kept", File.ReadAllText(R("Bundle/placeholder.bytes")));
    }

    [Fact]
    public void HotUpdateDownloadsCheckedFilesAppliesThemAndThenHasNothingToDo()
    {
        Serve("1.0.0.1");
        Assert.True(Launch());
        Assert.Equal(File.ReadAllText(Path.Combine(cdn, "script", "LuaStarter.lua")), File.ReadAllText(R("Lua/LuaStarter.lua")));
        Assert.Equal(2.0, Singleton<LuaMgr>.Instance.lua["StarterVersion"]);
        Assert.Equal("1.0.0.1", PlayerPrefs.GetString("__ResCode__"));
        Assert.Contains("GET script/LuaStarter.lua", server.Requests);
        Assert.DoesNotContain("GET res/placeholder.bytes", server.Requests); // same hash as the installed one
        Assert.False(Directory.Exists(R("Update")));

        server.Requests.Clear();
        Assert.True(Launch());
        Assert.Equal(new[] { "GET version/1/0" }, server.Requests);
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
        Player.Run(() => false, 2);
        Assert.True(EngineHost.QuitRequested);
    }
}
