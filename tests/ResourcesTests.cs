/*
 * Tests for resource loading and the systems built on it: ResManager, pools, packed bundles, UI
 * views, fonts, audio and timers. Each test begins with NewData. It resets the engine, writes a
 * throwaway data folder with Resources files, and points the engine's data and persistent paths at
 * it. Async calls are followed by EngineHost.RunUntil or RunFrames, since callbacks and
 * destruction only land as frames run. Static switches changed by a test are set back in finally
 * blocks, and static pools are cleared first, because they outlive Reset.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using UnityEngine;
using UnitySolution;
using Xunit;

// Resources, bundles, UI loading, audio and timers.
public class ResourcesTests
{
    /// <summary>
    /// A prefab written as JSON: a View object with one child, Title, both with rect transforms.
    /// </summary>
    const string ViewPrefab = @"{ ""name"": ""View"", ""rect"": true, ""children"": [ { ""name"": ""Title"", ""rect"": true } ] }";

    // A fresh engine over a data folder holding Resources/Texts/hello.txt, Resources/UI/View.prefab and two clips.
    static string NewData()
    {
        EngineHost.Reset();
        // A fresh folder name for each call keeps tests from reading each other's files.
        string data = Path.Combine(Path.GetTempPath(), "restest_" + Guid.NewGuid().ToString("N"));
        string res = Path.Combine(data, "Resources");
        Directory.CreateDirectory(Path.Combine(res, "Texts"));
        Directory.CreateDirectory(Path.Combine(res, "UI"));
        Directory.CreateDirectory(Path.Combine(res, "Audio"));
        File.WriteAllText(Path.Combine(res, "Texts", "hello.txt"), "hello");
        File.WriteAllText(Path.Combine(res, "UI", "View.prefab"), ViewPrefab);
        // The audio files are empty; the tests only need clips with these names to exist.
        File.WriteAllBytes(Path.Combine(res, "Audio", "bgm.ogg"), new byte[0]);
        File.WriteAllBytes(Path.Combine(res, "Audio", "click.ogg"), new byte[0]);
        EngineHost.SetPaths(data, Path.Combine(data, "persistent"));
        return data;
    }

    [Fact]
    public void ResLoaderLoadsSyncAndAsyncKeepsThemAndReleases()
    {
        NewData();
        var res = ResManager.Instance;
        Assert.NotNull(res);                                   // the live loader is a ResManager
        var missing = new List<string>();
        // Paths that fail to load are reported to this callback, which the last assertion reads.
        res.LuaTrackBack = missing.Add;

        var text = res.LoadSync<TextAsset>("Texts/hello.txt");
        Assert.Equal("hello", text.text);
        // A second synchronous load returns the kept asset rather than a new one.
        Assert.Same(text, res.LoadSync<TextAsset>("Texts/hello.txt"));

        GameObject view = null;
        res.LoadAsync<GameObject>("UI/View.prefab", go => view = go);
        // While the async load is pending, IsLoading is true for that path.
        Assert.True(res.IsLoading("UI/View.prefab"));
        Assert.True(EngineHost.RunUntil(() => view != null, 10));
        GameObject again = null;
        res.LoadAsync<GameObject>("UI/View.prefab", go => again = go);
        Assert.Same(view, again);                              // kept: handed back at once
        // LoadObjectSync gives a new instance with the prefab's Title child, not the kept prefab.
        var copy = res.LoadObjectSync<GameObject>("UI/View.prefab");
        Assert.NotSame(view, copy);
        Assert.NotNull(copy.transform.Find("Title"));
        res.unload("UI/View.prefab");                          // a prefab is released without UnloadAsset
        Assert.False(res.IsLoaded("UI/View.prefab"));

        res.unload("Texts/hello.txt");
        Assert.False(res.IsLoaded("Texts/hello.txt"));
        // After unload, loading again gives a new asset.
        Assert.NotSame(text, res.LoadSync<TextAsset>("Texts/hello.txt"));
        Assert.Null(res.LoadSync<TextAsset>("Texts/none.txt"));
        // The missing path is reported once, without its extension.
        Assert.Equal(new[] { "Texts/none" }, missing);
    }

    [Fact]
    public void FontResMgrLoadsAFontByItsPathUnderResources()
    {
        string data = NewData();
        Directory.CreateDirectory(Path.Combine(data, "Resources", "Fonts"));
        File.WriteAllBytes(Path.Combine(data, "Resources", "Fonts", "Title.ttf"), new byte[0]);
        // The font's name is the file name without folder or extension; the size argument, 24,
        // plays no part in the check.
        Assert.Equal("Title", FontResMgr.loadFont("Fonts/Title.ttf", 24).name);
    }

    [Fact]
    public void PoolManagerSpawnsFromPathAndTemplateRespawnsFreedObjectsAndClears()
    {
        NewData();
        var pools = PoolManager.Instance;
        pools.clear();                                         // the pools are static
        GameObject a = null;
        PoolManager.Spawn("UI/View.prefab", go => a = go);
        Assert.True(EngineHost.RunUntil(() => a != null, 10));
        // Spawned objects are parented under the pools' shared root.
        Assert.Same(PoolManager.objRoot.transform, a.transform.parent);
        PoolManager.Free(a);
        // Freeing an object deactivates it instead of destroying it.
        Assert.False(a.activeSelf);
        var b = PoolManager.SpawnSync("UI/View.prefab");
        // The next spawn of the same path reuses the freed object and turns it on again. A further
        // spawn, with nothing free, makes a new one.
        Assert.Same(a, b);
        Assert.True(b.activeSelf);
        Assert.NotSame(b, PoolManager.SpawnSync("UI/View.prefab"));

        var template = new GameObject("Shot");
        template.transform.position = new Vector3(3, 4, 5);
        // With true, the copy starts at the origin, not at the template's (3,4,5).
        var shot = PoolManager.SpawnTemplate(template, true);
        Assert.NotSame(template, shot);
        Assert.Equal(Vector3.zero, shot.transform.position);
        PoolManager.Free(shot);
        // A freed template copy comes back from the next spawn of that template.
        Assert.Same(shot, PoolManager.SpawnTemplate(template));

        var stray = new GameObject("Stray");                   // not from a pool: destroyed
        PoolManager.Free(stray);
        pools.clear();
        // Destruction lands only after a frame, and the checks use Unity's == null on destroyed
        // objects.
        EngineHost.RunFrames(1);
        Assert.True(stray == null && a == null && shot == null);
        // Clearing destroys pooled and spawned copies but not the template they came from.
        Assert.False(template == null);
    }

    [Fact]
    public void AutoPackLoaderIndexesAPackAndResLoaderLoadsFromIt()
    {
        string data = NewData();
        // Packs are looked up under R/Bundle in the persistent folder.
        string dir = Path.Combine(data, "persistent", "R", "Bundle") + "/";
        Directory.CreateDirectory(dir);
        using (var zip = ZipFile.Open(Path.Combine(dir, "ui.bundle"), ZipArchiveMode.Create))
        {
            // The pack holds Packed.prefab and a hello.txt whose text differs from the Resources
            // copy.
            using (var w = new StreamWriter(zip.CreateEntry("Assets/RawResources/UI/Packed.prefab").Open())) w.Write(ViewPrefab.Replace("View", "Packed"));
            using (var w = new StreamWriter(zip.CreateEntry("Assets/RawResources/Texts/hello.txt").Open())) w.Write("from the pack");
        }
        // Each index line is the hex MD5 of the lower-cased asset path, then "|" and the bundle
        // file name.
        Func<string, string> md5 = s => string.Concat(MD5.HashData(Encoding.UTF8.GetBytes(s.ToLowerInvariant())).Select(b => b.ToString("x2")));
        File.WriteAllLines(Path.Combine(dir, "AssetBundleData.bytes"), new[] {
            md5("Assets/RawResources/UI/Packed.prefab") + "|ui.bundle",
            md5("Assets/RawResources/Texts/hello.txt") + "|ui.bundle" });

        var loader = AutoPackLoader.Instance;
        // HashMode makes lookups by that hashed path.
        loader.HashMode = true;
        loader.Initialise(dir, LoadType.Persistance);
        bool? indexed = null;
        loader.LoadPackData("AssetBundleData.bytes", ok => indexed = ok);
        // The callback reports true after a successful indexing.
        Assert.True(indexed);
        Assert.True(loader.IsInBundle("Assets/RawResources/UI/Packed.prefab"));
        Assert.False(loader.IsInBundle("Assets/RawResources/UI/View.prefab"));

        EngineGlobal.BundleMode = true;
        // Both switches are static and must be set together for ResManager to read from packs. The
        // finally block sets them back.
        ResLoader.UseResourceOnly = false;
        try
        {
            var res = ResManager.Instance;
            // Packed text wins over the Resources file of the same path.
            Assert.Equal("from the pack", res.LoadSync<TextAsset>("Texts/hello.txt").text);
            GameObject packed = null;
            res.LoadAsync<GameObject>("UI/Packed.prefab", go => packed = go);
            Assert.True(EngineHost.RunUntil(() => packed != null, 10));
            Assert.Equal("Packed", packed.name);
            Assert.Equal("View", res.LoadSync<GameObject>("UI/View.prefab").name);   // not packed: Resources
        }
        finally
        {
            EngineGlobal.BundleMode = false;
            ResLoader.UseResourceOnly = true;
        }
        AutoPackLoader.Encypted = true;                        // bytes pass through the encryptdecrypt library
        try
        {
            loader.Initialise(dir, LoadType.BUNDLE);
            loader.LoadPackData("AssetBundleData.bytes", null);
            // Loaded through the BUNDLE load type with Encypted on, the pack still yields the same
            // text.
            Assert.Equal("from the pack", loader.LoadDataSync<TextAsset>("Assets/RawResources/Texts/hello.txt", false).text);
        }
        finally
        {
            AutoPackLoader.Encypted = false;
        }
        bool? missingIndex = null;
        loader.LoadPackData("None.bytes", ok => missingIndex = ok);
        // A missing index file gives false.
        Assert.False(missingIndex);
    }

    [Fact]
    public void UIManagerLoadUIHandsBackTheViewUnderTheUICanvas()
    {
        NewData();
        GameObject view = null;
        MonoSingleton<UIManager>.Instance.LoadUI("UI/View.prefab", go => view = go);
        Assert.True(EngineHost.RunUntil(() => view != null, 10));
        Assert.Same(UIManager.GetUIRoot(), view.transform.parent);
        // The canvas UIManager reports is the one on the UICanvas object in the scene.
        Assert.Same(UIManager.uiCanvas, GameObject.Find("UICanvas").GetComponent<Canvas>());
        MonoSingleton<UIManager>.Instance.clearAllUI();
        EngineHost.RunFrames(1);
        Assert.True(view == null);
    }

    static AudioSource Playing(string clip) =>
        GameObject.Find("AudioRoot").GetComponentsInChildren<AudioSource>().Single(s => s.clip != null && s.clip.name == clip);

    [Fact]
    public void AudioManagerPlaysDucksFadesAndStops()
    {
        NewData();
        // Music volume is 0.8 and effect volume 1.
        AudioManager.BGMVolume = 0.8f;
        AudioManager.SEVolume = 1f;
        AudioManager.BGMMute = false;
        var audio = AudioManager.Instance;
        string bgm = audio.PlayBGM(false, 1, "Audio/bgm.ogg", 1f, -1, null, true, 1f);
        // The one-second fade-in is half done after 31 frames, about 0.4 of 0.8, so the check
        // allows 0.35 to 0.45.
        EngineHost.RunFrames(31);                              // half of the one-second fade in
        var music = Playing("bgm");
        Assert.True(music.isPlaying && music.loop);
        Assert.InRange(music.volume, 0.35f, 0.45f);
        EngineHost.RunFrames(40);
        // After 71 frames the fade is done at full volume, 0.8.
        Assert.Equal(0.8f, music.volume, 3);

        audio.PlaySound(1, "Audio/click.ogg", 1f, -1, null, null, false);
        EngineHost.RunFrames(40);                              // ducking takes WeightChangeTime (0.5 s)
        Assert.Equal(1f, Playing("click").volume, 3);
        Assert.Equal(0.8f * 50 / 80, music.volume, 3);         // BGM weight 50 against the effect's 80

        AudioManager.SEVolume = 0.5f;
        AudioManager.BGMMute = true;
        // Changing SEVolume takes effect on the sound already playing, and the mute flag applies
        // to the music at once.
        Assert.Equal(0.5f, Playing("click").volume, 3);
        Assert.True(music.mute);

        audio.StopAllSE();
        EngineHost.RunFrames(40);
        Assert.Equal(0.8f, music.volume, 3);                   // back to full once the effect is gone

        audio.StopBGMWithKey(bgm, 1f);
        EngineHost.RunFrames(31);
        // The fade-out mirrors the fade-in: about half after 31 frames, then the source is stopped
        // and turned off.
        Assert.InRange(music.volume, 0.35f, 0.45f);
        EngineHost.RunFrames(40);
        Assert.False(music.isPlaying || music.gameObject.activeSelf);

        // Continuing a playing track without fading reads the old clip before its source is freed.
        audio.PlayBGMWithClip(false, 2, new AudioClip { name = "a", length = 0.5f, samples = 22050 }, 1f, -1, null, false);
        audio.PlayBGMWithClip(true, 2, new AudioClip { name = "b", length = 0.5f, samples = 22050 }, 1f, -1, null, false);
        Assert.True(Playing("b").isPlaying);

        // A sound that ends on its own reports true, and the one its callback starts plays.
        bool? ended = null;
        // The limit of 1 lets the clip end by itself after 0.5 s, well within the 40 frames that
        // follow.
        audio.PlaySoundWithClip(5, new AudioClip { name = "c", length = 0.5f }, 1f, 1, ok =>
        {
            ended = ok;
            // The sound started from inside the end callback must play.
            audio.PlaySoundWithClip(6, new AudioClip { name = "d", length = 0.5f }, 1f, -1);
        });
        EngineHost.RunFrames(40);
        Assert.Equal(true, ended);
        Assert.True(Playing("d").isPlaying);

        // Replaying a voice track with fading tells the cut voice's callback false.
        bool? cut = null;
        var voice = new AudioClip { name = "e", length = 0.5f };
        audio.PlayVoiceWithClip(1, voice, 1f, -1, ok => cut = ok);
        // Replaying the same voice track cuts the first voice.
        audio.PlayVoiceWithClip(1, voice, 1f, -1);
        Assert.Equal(false, cut);
    }

    [Fact]
    public void DTimerRealTimeRunsWhileTheGameIsPausedAndPauseHoldsIt()
    {
        NewData();
        int real = 0, scaled = 0, held = 0;
        // Passing true makes this the real-time timer. With no RepeatForever it fires once,
        // despite two 0.25 s steps in the half second.
        new DTimer.TimerInfo(0.25, true, (n, a) => real++).Start();
        new DTimer.TimerInfo(0.25, (n, a) => scaled++).Start();
        var paused = new DTimer.TimerInfo(0.25, (n, a) => held++);
        paused.Start();
        paused.SetPause(true);
        // Scaled time stops after all three timers have started, so the scaled timer never fires
        // and the paused one is held.
        Time.timeScale = 0f;
        EngineHost.RunFrames(30);
        Assert.Equal((1, 0, 0), (real, scaled, held));
    }

    [Fact]
    public void LuaMakesAndStartsATimerWhoseLuaCallbackFiresAndDTimerInstanceStopsIt()
    {
        NewData();
        // Lua is restarted and started on a fresh object before its state is read.
        LuaMgr.Instance.Restart();
        LuaMgr.Instance.LaterStart(new GameObject("Lua"));
        var l = LuaMgr.Instance.lua;
        // args[0] is 'x', indexed from 0. On the second firing the callback removes its own timer,
        // which otherwise repeats forever.
        l.DoString(@"
            fired = {}
            local t
            t = DTimer.TimerInfo.New(0.25, function(n, args)
                fired[#fired + 1] = n .. args[0]
                if n == 2 then DTimer.Instance:RemoveTimer(t) end
            end, 'x')
            t:RepeatForever()
            t:Start()");
        // One second holds four 0.25 s steps, but only two fire before the timer is removed, so
        // the third entry is nil.
        EngineHost.RunFrames(60);
        Assert.Equal(new object[] { "1x", "2x", null }, l.DoString("return fired[1], fired[2], fired[3]"));
    }
}
