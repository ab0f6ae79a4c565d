using System.Collections;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// Engine core: the frame loop runs behaviours as Unity would.
public class EngineTests
{
    // Shaped like GameMain: a MonoSingleton subclass overriding Init, Update and FixedUpdate.
    public class CountingMain : MonoSingleton<CountingMain>
    {
        public int inits, updates, fixedUpdates;
        public override void Init() { base.Init(); inits++; }
        protected override void Update() { base.Update(); updates++; }
        protected override void FixedUpdate() { base.FixedUpdate(); fixedUpdates++; }
    }

    public class Chain : MonoBehaviour
    {
        public List<string> log = new List<string>();
        IEnumerator Start()
        {
            log.Add("start@" + Time.frameCount);
            yield return new WaitForSeconds(0.3f);
            log.Add("a@" + Time.frameCount);
            yield return Step();
            log.Add("b@" + Time.frameCount);
            yield return new WaitForEndOfFrame();
            log.Add("c@" + Time.frameCount);
        }
        IEnumerator Step() { yield return new WaitForSeconds(0.2f); yield return null; }
    }

    public class Recorder : MonoBehaviour
    {
        public static List<string> log = new List<string>();
        public Recorder other;
        public GameObject target;
        public int[] values;
        void Awake() => log.Add(GetComponent<Chain>() != null ? "Awake+" : "Awake");
        void OnEnable() => log.Add("OnEnable");
        void Start() => log.Add("Start");
        void Update() => log.Add("Update");
        void OnDisable() => log.Add("OnDisable");
        void OnDestroy() => log.Add("OnDestroy");
    }

    [Fact]
    public void MonoSingletonIsCreatedOnceAndUpdatedEachFrame()
    {
        EngineHost.Reset();
        var main = CountingMain.Instance;
        Assert.Same(main, CountingMain.Instance);
        Assert.Equal(1, main.inits);
        EngineHost.RunFrames(60);   // one second at the default 60 frames
        Assert.Equal(60, main.updates);
        Assert.Equal(50, main.fixedUpdates);   // Time.fixedDeltaTime = 0.02
        Assert.Single(Object.FindObjectsOfType<CountingMain>());
    }

    [Fact]
    public void CoroutineWaitsResumeAtTheRightFrame()
    {
        EngineHost.Reset();
        Application.targetFrameRate = 10;   // 0.1 s per frame
        var chain = new GameObject("chain").AddComponent<Chain>();
        EngineHost.RunFrames(8);
        // Start runs at frame 1 (t=0.1); 0.3 s later is frame 4; 0.2 s more is frame 6, then one frame.
        Assert.Equal(new[] { "start@1", "a@4", "b@7", "c@7" }, chain.log);
    }

    [Fact]
    public void FirstCommitWaitForSecondsResumesAtTheRightFrame()
    {
        EngineHost.Reset();
        var clip = new AudioClip { name = "loop", length = 0.5f, samples = 22050 };
        int stoppedAt = 0;
        // Two loops of a 0.5 s clip: AudioManager's DestroyBGMCoroutine waits 1 s, then stops the track.
        AudioManager.Instance.PlayBGMWithClip(false, 1, clip, 1f, 2, ok => stoppedAt = ok ? Time.frameCount : -1, false);
        EngineHost.RunFrames(70);
        Assert.Equal(61, stoppedAt);   // the wait ends at frame 60 (t = 1.0); the zero-time fade-out ends in the next Update
    }

    [Fact]
    public void LifecycleFollowsUnityOrder()
    {
        EngineHost.Reset();
        Recorder.log.Clear();
        var go = new GameObject("r");
        go.SetActive(false);
        var r = go.AddComponent<Recorder>();
        Assert.Empty(Recorder.log);                      // nothing runs on an inactive object
        go.SetActive(true);
        EngineHost.Tick();
        Object.Destroy(go);
        Assert.True(go != null);                         // still alive until the end of the frame
        EngineHost.Tick();
        Assert.True(go == null && r == null);
        Assert.Equal(new[] { "Awake", "OnEnable", "Start", "Update", "Update", "OnDisable", "OnDestroy" }, Recorder.log);
    }

    [Fact]
    public void PrefabInstantiateCopiesFieldsAndRemapsReferences()
    {
        EngineHost.Reset();
        string data = Path.Combine(Path.GetTempPath(), "enginetest_" + System.Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(Path.Combine(data, "Resources", "UI"));
        File.WriteAllText(Path.Combine(data, "Resources", "UI", "Panel.prefab"), @"{ ""name"": ""Panel"",
          ""components"": [ { ""type"": ""EngineTests+Recorder"", ""fields"": { ""other"": { ""ref"": ""Child"" }, ""values"": [1, 2] } } ],
          ""children"": [ { ""name"": ""Child"", ""position"": { ""x"": 1, ""y"": 2, ""z"": 0 },
            ""components"": [ { ""type"": ""EngineTests+Recorder"", ""fields"": { ""target"": { ""ref"": """" } } } ] } ] }");
        EngineHost.SetPaths(data, Path.Combine(data, "persistent"));
        Recorder.log.Clear();
        var prefab = Resources.Load<GameObject>("UI/Panel");
        Assert.Empty(Recorder.log);                      // an asset's scripts do not run
        Assert.Null(Resources.Load<GameObject>("UI/Missing"));

        var a = Object.Instantiate(prefab);
        var b = Object.Instantiate(prefab, a.transform);
        var ra = a.GetComponent<Recorder>();
        Assert.Equal("Panel(Clone)", a.name);
        Assert.Same(a.transform.Find("Child").GetComponent<Recorder>(), ra.other);
        Assert.Same(a, ra.other.target);
        Assert.NotSame(ra.values, b.GetComponent<Recorder>().values);
        Assert.Equal(new[] { 1, 2 }, b.GetComponent<Recorder>().values);
        Assert.Equal(new Vector3(1, 2, 0), b.transform.Find("Child").position);
        Assert.Equal(4, Recorder.log.FindAll(s => s == "Awake").Count);
        Directory.Delete(data, true);
    }

    [Fact]
    public void SceneLoadKeepsCoroutineManagerAlive()
    {
        EngineHost.Reset();
        bool built = false;
        // Awake finds the component added after it: a scene's objects wake once all of them exist.
        SceneManager.RegisterBuilder("Next", () => { built = true; var g = new GameObject("inNext"); g.AddComponent<Recorder>(); g.AddComponent<Chain>(); });
        Recorder.log.Clear();
        var old = new GameObject("old");
        int ticks = 0;
        MonoNewSingleton<CoroutineManager>.Instance.StartCoroutine(Count(() => ticks++));
        SceneManager.LoadScene("Next");
        EngineHost.RunFrames(3);
        Assert.True(built && old == null && GameObject.Find("inNext") != null);
        Assert.Equal("Awake+", Recorder.log[0]);
        Assert.Equal("Next", SceneManager.GetActiveScene().name);
        Assert.True(ticks >= 3);
    }

    static IEnumerator Count(System.Action tick) { while (true) { tick(); yield return null; } }
}
