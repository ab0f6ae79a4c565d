using UnityEngine;
using Xunit;

// Engine core: the frame loop runs behaviours as Unity would.
public class EngineTests
{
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
