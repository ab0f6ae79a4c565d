using UnityEngine;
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
}
