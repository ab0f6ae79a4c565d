/*
 * Plays and tracks three categories of audio: background music, sound effects and voice. Each
 * playing clip is an AudioInfo entry in that category's dictionary, keyed by a string built from a
 * track number and, for effects and voice, the owning GameObject's instance ID; replaying a key
 * replaces or restarts that entry. Static volume and mute properties raise events that Awake
 * subscribes to, and these rescale or mute every live source. Sources without an owner come from a
 * pool under a persistent root object, so Awake must have run before any play call that reads that
 * root. Update advances queued volume fades and ducks lower-priority categories through
 * per-category weight ratios that __SetAudioWeight recomputes whenever an entry is added or
 * removed.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using DG.Tweening.Core;
using DG.Tweening.Core.Easing;

/// <summary>
/// Derives from MonoSingleton and implements IClear, whose OnClear resets playback speed and stops
/// every category.
/// </summary>
public class AudioManager : MonoSingleton<AudioManager>, IClear
{
    //initial on awake
    private static GameObject audioRoot = null;

    void Awake()
    {
        // The null check keeps a second Awake from creating another root, and DontDestroyOnLoad
        // keeps the pooled sources alive across scene loads.
        if (audioRoot == null)
        {
            audioRoot = new GameObject("AudioRoot");
            DontDestroyOnLoad(audioRoot);
        }

        // These subscriptions are what make assigning a static volume or mute property update
        // sources that are already playing.
        BGMVolumeChanged += OnBGMVolumeChanged;
        SEVolumeChanged += OnSEVolumeChanged;
        VoiceVolumeChanged += OnVoiceVolumeChanged;
        BGMMuteChanged += OnBGMMuteChanged;
        SEMuteChanged += OnSEMuteChanged;
        VoiceMuteChanged += OnVoiceMuteChanged;
    }

    /// <summary>
    /// Raised by the matching static property setters after the new value is stored, so a listener
    /// that reads the property sees the new value.
    /// </summary>
    public static System.Action<float> SEVolumeChanged;
    public static System.Action<bool> SEMuteChanged;
    public static System.Action<float> BGMVolumeChanged;
    public static System.Action<bool> BGMMuteChanged;
    public static System.Action<float> VoiceVolumeChanged;
    public static System.Action<bool> VoiceMuteChanged;

    /// <summary>
    /// Backing stores for the static properties: "Scene" backs the SE pair, and background music
    /// starts at 0.8 rather than full volume.
    /// </summary>
    static float defaultSceneVolume = 1;
    static bool defaultSceneMute;

    static float defaultBGMVolume = 0.8f;
    static bool defaultBGMMute;

    static float defaultVoiceVolume = 1;
    static bool defaultVoiceMute;

    /// <summary>
    /// The setter stores the value and then notifies listeners. Nothing is clamped here; the value
    /// is multiplied into each source's volume by OnSEVolumeChanged.
    /// </summary>
    public static float SEVolume
    {
        get
        {
            return defaultSceneVolume;
        }
        set
        {
            defaultSceneVolume = value;
            if (SEVolumeChanged != null)
            {
                SEVolumeChanged(value);
            }
        }
    }

    /// <summary>
    /// Mute is applied to sources directly and does not touch volume, so unmuting restores the
    /// previous level.
    /// </summary>
    public static bool SEMute
    {
        get
        {
            return defaultSceneMute;
        }
        set
        {
            defaultSceneMute = value;
            if (SEMuteChanged != null)
            {
                SEMuteChanged(value);
            }
        }
    }

    public static float BGMVolume
    {
        get
        {
            return defaultBGMVolume;
        }
        set
        {
            defaultBGMVolume = value;
            if (BGMVolumeChanged != null)
            {
                BGMVolumeChanged(value);
            }
        }
    }

    public static bool BGMMute
    {
        get { return defaultBGMMute; }
        set
        {
            defaultBGMMute = value;
            if (BGMMuteChanged != null)
            {
                BGMMuteChanged(value);
            }
        }
    }

    public static float VoiceVolume
    {
        get
        {
            return defaultVoiceVolume;
        }
        set
        {
            defaultVoiceVolume = value;
            if (VoiceVolumeChanged != null)
            {
                VoiceVolumeChanged(value);
            }
        }
    }

    public static bool VoiceMute
    {
        get
        {
            return defaultVoiceMute;
        }
        set
        {
            defaultVoiceMute = value;
            if (VoiceMuteChanged != null)
            {
                VoiceMuteChanged(value);
            }
        }
    }

    /// <summary>
    /// Speed is reset first, so later effects play at pitch 1. The pool lists are emptied last;
    /// their GameObjects stay under audioRoot but are no longer tracked, so later requests build
    /// new sources.
    /// </summary>
    public void clear()
    {
        soundSpeed = 1.0f;
        StopAllBGM();
        ClearWithOutBGM();
    }
    /// <summary>
    /// Used by clear after background music has already been stopped.
    /// </summary>
    void ClearWithOutBGM()
    {
        StopAllSE();

        StopAllVoice();

        activeAudioSource.Clear();
        freeAudioSource.Clear();
    }

    public float spatialBlend = 1f;
    public float maxDistanceSE = 40f;
    public AudioRolloffMode rolloffMode = AudioRolloffMode.Linear;

    /// <summary>
    /// One playing entry. The source's effective volume is the category volume times volume times
    /// weight. callBack receives true when the entry ends on schedule or is stopped with bCallBack
    /// set, and false when it is replaced or stopped without it. co is the coroutine that stops the
    /// entry after its loop count.
    /// </summary>
    class AudioInfo
    {
        public AudioSource snd;
        public System.Action<bool> callBack;
        public float volume;
        public float weight;    //动态调整时的权重值
        public Coroutine co;
    }

    /// <summary>
    /// A queued linear ramp of one source's volume from "from" to "to" over fadeTime seconds.
    /// Update advances passTime and runs complete once the ramp reaches its end.
    /// </summary>
    class AudioFadeInfo
    {
        public AudioSource snd;

        public float passTime;
        public float fadeTime;
        public float from;
        public float to;

        public System.Action complete;
    }
    /// <summary>
    /// Keys are "BGM_&lt;track&gt;", "Sound_&lt;ownerId&gt;_&lt;track&gt;" and
    /// "Voice_&lt;ownerId&gt;_&lt;track&gt;". A key holds one entry at a time, which is why a
    /// second play on the same key replaces the first.
    /// </summary>
    private Dictionary<string, AudioInfo> audioBGM = new Dictionary<string, AudioInfo>();
    private Dictionary<string, AudioInfo> audioSE = new Dictionary<string, AudioInfo>();
    private Dictionary<string, AudioInfo> audioVoice = new Dictionary<string, AudioInfo>();
    private List<AudioFadeInfo> fadeAudios = new List<AudioFadeInfo>();

    /// <summary>
    /// soundTrack is advanced by PlayUIAudio so that each UI sound gets its own key and does not
    /// cut off the previous one.
    /// </summary>
    public int bgmTrack = 1;
    public int soundTrack = 1;
    public int voiceTrack = 1;

    /// <summary>
    /// Applied as pitch only when an effect starts, so SetSoundSpeed does not change effects
    /// already playing. Voice and background music play at pitch 1.
    /// </summary>
    private float soundSpeed = 1.0f;
    /// <summary>
    /// Category priorities. The loudest category present sets the divisor: with only background
    /// music the BGM ratio is 50/50 = 1; once an effect plays it becomes 50/80 = 0.625; once a
    /// voice plays it is 50/100 = 0.5 and effects drop to 0.8.
    /// </summary>
    public float BGM_Weight = 50;
    public float Sound_Weight = 80;
    public float Voice_Weight = 100;
    public float WeightChangeTime = 0.5f;//代表0.5秒内从100%将声音下降到50%
    /// <summary>
    /// For each category, curr is the ratio reached so far, to is the target set by
    /// __SetAudioWeight, and LeftTime is the time left for Update to close the gap.
    /// </summary>
    private float _currBGMWeightLeftTime = 0;
    private float _currBGMWeightRatio = 1;
    private float _toBGMWeightRatio = 1;
    private float _currSoundWeightLeftTime = 0;
    private float _currSoundWeightRatio = 1;
    private float _toSoundWeightRatio = 1;
    private float _currVoiceWeightLeftTime = 0;
    private float _currVoiceWeightRatio = 1;
    private float _toVoiceWeightRatio = 1;

    /// <summary>
    /// Pool for sources directly under audioRoot only. Sources under an owner GameObject are not
    /// pooled; CreateSoundObject finds them again as inactive children.
    /// </summary>
    private LinkedList<AudioSource> activeAudioSource = new LinkedList<AudioSource>();
    private List<AudioSource> freeAudioSource = new List<AudioSource>();


    /// <summary>
    /// Iterates a copy of the keys so that removing an entry whose source was destroyed does not
    /// break the enumeration. The cast to bool uses Unity's object test, which is false for
    /// destroyed sources. For example, a global 0.8, a per-play 0.5 and a weight of 0.625 give a
    /// volume of 0.25.
    /// </summary>
    private void OnBGMVolumeChanged(float val)
    {
        string key;
        using (List<String>.Enumerator e = new List<string>(audioBGM.Keys).GetEnumerator())
        {
            while (e.MoveNext())
            {
                key = e.Current;
                AudioInfo snd = audioBGM[key];
                if (snd != null && (bool)snd.snd)
                {
                    AudioSource audioSrc = snd.snd;
                    audioSrc.volume = val * snd.volume * snd.weight;
                }
                else
                {
                    audioBGM.Remove(key);
                }
            }
        }
    }


    /// <summary>
    /// Same rescaling as for background music, applied to effect entries.
    /// </summary>
    private void OnSEVolumeChanged(float val)
    {
        string key;
        using (List<String>.Enumerator e = new List<string>(audioSE.Keys).GetEnumerator())
        {
            while (e.MoveNext())
            {
                key = e.Current;
                AudioInfo snd = audioSE[key];
                if (snd != null && (bool)snd.snd)
                {
                    AudioSource audioSrc = snd.snd;
                    audioSrc.volume = val * snd.volume * snd.weight;
                }
                else
                {
                    audioSE.Remove(key);
                }
            }
        }
    }

    /// <summary>
    /// Same rescaling as for background music, applied to voice entries.
    /// </summary>
    private void OnVoiceVolumeChanged(float val)
    {
        string key;
        using (List<String>.Enumerator e = new List<string>(audioVoice.Keys).GetEnumerator())
        {
            while (e.MoveNext())
            {
                key = e.Current;
                AudioInfo snd = audioVoice[key];
                if (snd != null && (bool)snd.snd)
                {
                    AudioSource audioSrc = snd.snd;
                    audioSrc.volume = val * snd.volume * snd.weight;
                }
                else
                {
                    audioVoice.Remove(key);
                }
            }
        }
    }

    /// <summary>
    /// Sets mute on each live background source and drops entries whose source is gone, without
    /// changing their volume.
    /// </summary>
    private void OnBGMMuteChanged(bool val)
    {
        string key;
        using (List<String>.Enumerator e = new List<string>(audioBGM.Keys).GetEnumerator())
        {
            while (e.MoveNext())
            {
                key = e.Current;
                AudioInfo snd = audioBGM[key];
                if (snd != null && (bool)snd.snd)
                {
                    snd.snd.mute = val;
                }
                else
                {
                    audioBGM.Remove(key);
                }
            }
        }
    }

    /// <summary>
    /// Sets mute on each live effect source and drops entries whose source is gone.
    /// </summary>
    private void OnSEMuteChanged(bool val)
    {
        string key;
        using (List<String>.Enumerator e = new List<string>(audioSE.Keys).GetEnumerator())
        {
            while (e.MoveNext())
            {
                key = e.Current;
                AudioInfo snd = audioSE[key];
                if (snd != null && (bool)snd.snd)
                {
                    snd.snd.mute = val;
                }
                else
                {
                    audioSE.Remove(key);
                }
            }
        }
    }

    /// <summary>
    /// Sets mute on each live voice source and drops entries whose source is gone.
    /// </summary>
    private void OnVoiceMuteChanged(bool val)
    {
        string key;
        using (List<String>.Enumerator e = new List<string>(audioVoice.Keys).GetEnumerator())
        {
            while (e.MoveNext())
            {
                key = e.Current;
                AudioInfo snd = audioVoice[key];
                if (snd != null && (bool)snd.snd)
                {
                    snd.snd.mute = val;
                }
                else
                {
                    audioVoice.Remove(key);
                }
            }
        }
    }

    /// <summary>
    /// 创建声音对象
    /// </summary>
    /// <returns>The sound object.</returns>
    /// <param name="root">声音对象的父对象</param>
    private AudioSource CreateSoundObject(GameObject root)
    {
        // A null owner means a pooled 2D source under audioRoot. Otherwise sources are grouped
        // under a child named "audio" that is created on first use, so they move with the owner.
        if (root == null)
        {
            root = audioRoot;
        }
        else
        {
            Transform tr = root.transform.Find("audio");
            if (tr == null)
            {
                var audioObj = new GameObject("audio");
                audioObj.transform.SetParent(root.transform, false);
                tr = audioObj.transform;
            }
            root = tr.gameObject;
        }

        AudioSource audioSource = null;
        // Pooled path: the most recently freed source is reused, reactivated and recorded as
        // active before it is returned.
        if (root == audioRoot)
        {
            if (freeAudioSource.Count > 0)
            {
                audioSource = freeAudioSource[freeAudioSource.Count - 1];
                freeAudioSource.RemoveAt(freeAudioSource.Count - 1);
                audioSource.gameObject.SetActive(true);

                activeAudioSource.AddLast(audioSource);


                return audioSource;
            }
        }
        else
        {
            // Owner path: the search includes inactive children, and the first inactive one is
            // taken as free because FreeSoundSource deactivates sources it releases.
            var sndAry = root.GetComponentsInChildren<AudioSource>(true);
            foreach (var snd in sndAry)
            {
                if (!snd.gameObject.activeSelf)
                {
                    audioSource = snd;
                    break;
                }
            }
            if (audioSource == null)
            {
                var gameObj = new GameObject();
                gameObj.transform.SetParent(root.transform, false);
                audioSource = gameObj.AddComponent<AudioSource>();
            }
            else
            {
                audioSource.gameObject.SetActive(true);
            }

            return audioSource;
        }

        // Reached only for audioRoot when the free list is empty. Only sources under the root are
        // added to the active list.
        var go = new GameObject();
        go.transform.SetParent(root.transform, false);
        var audio = go.AddComponent<AudioSource>();
        if (root == audioRoot)
        {
            activeAudioSource.AddLast(audio);
        }

        return audio;
    }

    /// <summary>
    /// Releases an entry's source. A root-parented source goes back to the pool, guarded against
    /// being added twice. Its stop coroutine is cancelled, playback stops, and it is deactivated
    /// with its clip cleared so it can be picked up again. Pending fades on it are dropped so their
    /// completion actions never run. The callback then receives bCallBack.
    /// </summary>
    private void FreeSoundSource(AudioInfo go, bool bCallBack = false)
    {
        AudioSource audioSource = go.snd;
        if ((bool)audioSource)
        {
            if (audioSource.transform.parent == audioRoot.transform)
            {
                activeAudioSource.Remove(audioSource);

                if (!freeAudioSource.Contains(audioSource))
                    freeAudioSource.Add(audioSource);
            }

            var co = go.co;
            if (co != null)
            {
                StopCoroutine(co);
            }
            audioSource.Stop();
            audioSource.gameObject.SetActive(false);
            audioSource.clip = null;

            for (int i = fadeAudios.Count - 1; i >= 0; --i)
            {
                var info = fadeAudios[i];
                if (info != null && info.snd == audioSource)
                {
                    fadeAudios.RemoveAt(i);
                }
            }

            var callBack = go.callBack;
            if (callBack != null)
            {
                callBack(bCallBack);
            }
        }

        // Clearing the fields makes a second release of the same entry do nothing and keeps the
        // callback from running twice.
        go.snd = null;
        go.callBack = null;
        go.co = null;
    }
    /// <summary>
    /// Releases a bare source with no entry attached, so there is no coroutine or callback to
    /// handle. It is used when a faded-out effect or voice finishes.
    /// </summary>
    private void FreeSoundSource(AudioSource snd)
    {
        if ((bool)snd)
        {
            if (snd.transform.parent == audioRoot.transform && !freeAudioSource.Contains(snd))
            {
                activeAudioSource.Remove(snd);

                freeAudioSource.Add(snd);
            }

            snd.Stop();
            snd.gameObject.SetActive(false);
            snd.clip = null;

            for (int i = fadeAudios.Count - 1; i >= 0; --i)
            {
                var info = fadeAudios[i];
                if (info != null && info.snd == snd)
                {
                    fadeAudios.RemoveAt(i);
                }
            }
        }
    }

    /// <summary>
    /// Background sources always come from the root pool (null owner). The volume set here is
    /// overwritten by DoPlayBGM.
    /// </summary>
    private AudioInfo CreateBGMSoundObject(bool loop)
    {
        var audioInfo = new AudioInfo();

        AudioSource audioSource = CreateSoundObject(null);

        audioSource.volume = BGMVolume;
        audioSource.loop = loop;
        audioSource.rolloffMode = AudioRolloffMode.Linear;

        audioInfo.snd = audioSource;

        return audioInfo;
    }
    /// <summary>
    /// Unlike effects, every play here creates a new source for the key. handle registers it,
    /// recomputes weights so the new entry starts at the updated BGM target, and starts playback.
    /// </summary>
    public void DoPlayBGM(bool bContinue, string key, AudioClip clip, float volume, int loopTime,
        System.Action<bool> callBack = null, bool bFadeOutIn = true, float fadeTime = 0, Ease ease = Ease.Linear)
    {
        if (null != clip)
        {
            Func<AudioSource, AudioSource> handle = (oldSnd) =>
            {
                // The source loops when loopTime is above 1 or is -1. With loopTime 0 it plays
                // once and no stop coroutine is started, so the entry stays in audioBGM after the
                // clip ends.
                AudioInfo info = CreateBGMSoundObject(loopTime > 1 || loopTime == -1);

                int samples = 0;
                if (oldSnd != null && bContinue)
                {
                    // Keeps the same relative position when switching clips: an old source 22050
                    // samples into a 441000-sample clip (5%) starts a new 882000-sample clip at
                    // sample 44100.
                    samples = (int)((oldSnd.timeSamples * 1f / oldSnd.clip.samples) * clip.samples);
                }
                audioBGM[key] = info;

                __SetAudioWeight();

                info.callBack = callBack;
                info.volume = volume;
                info.weight = _toBGMWeightRatio;
                info.co = null;

                AudioSource audioSource = info.snd;

                audioSource.volume = volume * _toBGMWeightRatio * BGMVolume;
                audioSource.mute = BGMMute;
                audioSource.clip = clip;
                audioSource.timeSamples = samples;
                audioSource.pitch = 1;
                audioSource.Play();
                // For example, a 30 s clip with loopTime 2 is stopped after 60 s, and its callback
                // receives true.
                if (loopTime > 0)
                {
                    info.co = StartCoroutine(DestroyBGMCoroutine(key, clip.length * loopTime));
                }

                return audioSource;
            };

            // The old source is captured before __StopBGMWithKey removes its entry; it keeps
            // playing during its fade-out, so handle can still read its position. The new source
            // starts silent and fades up to volume times BGMVolume. With fadeTime 0, Update sets
            // that level on the next frame.
            if (bFadeOutIn)
            {
                Func<AudioSource, float, System.Action, bool> fadeHandle = (audio, value, action) =>
                {
                    FadeAudio(audio, value * volume * BGMVolume, fadeTime, () =>
                    {
                        action();
                    });
                    return true;
                };
                AudioSource oldSnd = null;
                if (audioBGM.ContainsKey(key))
                {
                    var info = audioBGM[key];
                    oldSnd = info.snd;
                    __StopBGMWithKey(key, false, fadeTime);
                }
                var newSnd = handle(oldSnd);
                newSnd.volume = 0;
                fadeHandle(newSnd, 1, () => { });
            }
            else
            {
                // The old entry is read before handle runs, because handle overwrites
                // audioBGM[key].
                AudioInfo oldAudioInfo = null;
                AudioSource oldAudio = null;

                audioBGM.TryGetValue(key, out oldAudioInfo);
                if (oldAudioInfo != null)
                {
                    oldAudio = oldAudioInfo.snd;
                }
                handle(oldAudio);
                if (oldAudioInfo != null)
                {
                    // Without fading, the old source is released once the new track has started
                    // and the old clip has been read.
                    FreeSoundSource(oldAudioInfo);
                }
            }
        }
        else
        {
            // A null clip is reported as finished immediately, with true.
            if (callBack != null)
            {
                callBack(true);
            }
        }
    }

    /// <summary>
    /// Returns an empty key for a null clip; otherwise it returns the key the track was played
    /// under.
    /// </summary>
    public string PlayBGMWithClip(bool bContinue, int track, AudioClip clip, float volume, int loopTime, System.Action<bool> callBack = null, bool bFadeOutIn = true, float fadeTime = 0, Ease ease = Ease.Linear)
    {
        if (clip == null)
        {
            return string.Empty;
        }

        string bgmKey = string.Empty;

        bgmKey = string.Format("BGM_{0}", track);

        DoPlayBGM(bContinue, bgmKey, clip, volume, loopTime, callBack, bFadeOutIn, fadeTime, ease);

        return bgmKey;
    }

    /// <summary>
    /// play back ground music
    /// </summary>
    /// <param name="track">track is a value from Track</param>
    /// <param name="path">path is relative path without sufix</param>
    /// <param name="volume">Volume.</param>
    public string PlayBGM(bool bContinue, int track, string path, float volume, int loopTime, System.Action<bool> callBack = null, bool bFadeOutIn = true, float fadeTime = 0, Ease ease = Ease.Linear)
    {
        // The key is returned at once while playback starts only when the asynchronous load
        // completes. If the load yields no clip, nothing plays and the callback is never invoked.
        if (string.IsNullOrEmpty(path))
        {
            return string.Empty;
        }

        string bgmKey = string.Empty;

        bgmKey = string.Format("BGM_{0}", track);

        LoadAudioClip(path, (ob) =>
        {
            AudioClip clip = ob as AudioClip;
            if ((bool)clip)
            {
                DoPlayBGM(bContinue, bgmKey, clip, volume, loopTime, callBack, bFadeOutIn, fadeTime, ease);
            }
        });

        return bgmKey;
    }

    /// <summary>
    /// Builds the same "BGM_&lt;track&gt;" key used when playing.
    /// </summary>
    public void StopBGMWithTrack(int track, float fadeTime = 0, Ease ease = Ease.Linear)
    {
        string bgmKey = string.Empty;

        bgmKey = string.Format("BGM_{0}", track);
        __StopBGMWithKey(bgmKey, false, fadeTime, ease);
    }
    public void StopBGMWithKey(string key, float fadeTime = 0, Ease ease = Ease.Linear)
    {
        __StopBGMWithKey(key, false, fadeTime, ease);
    }
    /// <summary>
    /// The entry leaves the dictionary at once, so a new play on the same key during the fade-out
    /// starts fresh. The stop coroutine is cancelled so it cannot fire for a track that is already
    /// stopping. The source fades to 0 over fadeTime and is then released. A destroyed source is
    /// released immediately. Weights are recomputed even when the key was absent.
    /// </summary>
    private void __StopBGMWithKey(string key, bool bCallBack = false, float fadeTime = 0, Ease ease = Ease.Linear)
    {
        AudioInfo soundObj;
        if (audioBGM.TryGetValue(key, out soundObj))
        {
            audioBGM.Remove(key);

            AudioClip audioClip = null;
            if ((bool)soundObj.snd)
            {
                audioClip = soundObj.snd.clip;
            }
            if (soundObj.co != null)
            {
                StopCoroutine(soundObj.co);
                soundObj.co = null;
            }
            audioBGM.Remove(key);

            AudioSource audioSource = soundObj.snd;
            if ((bool)audioSource)
            {
                FadeAudio(audioSource, 0 * soundObj.weight * BGMVolume, fadeTime, () =>
                {
                    FreeSoundSource(soundObj, bCallBack);
                });
            }
            else
            {
                FreeSoundSource(soundObj, bCallBack);
            }
        }

        __SetAudioWeight();
    }

    /// <summary>
    /// Pausing does not stop the entry's stop coroutine, so a track with loopTime above 0 still
    /// ends at its original time.
    /// </summary>
    public void PauseBGM(int track)
    {
        string bgmKey = string.Empty;

        bgmKey = string.Format("BGM_{0}", track);

        PauseBGM(bgmKey);
    }

    /// <summary>
    /// Does nothing if the key has no entry or its source was destroyed.
    /// </summary>
    public void PauseBGM(string key)
    {
        AudioInfo soundObj;
        if (audioBGM.TryGetValue(key, out soundObj))
        {
            AudioSource audioSource = soundObj.snd;
            if ((bool)audioSource)
            {
                audioSource.Pause();
            }
        }
    }

    /// <summary>
    /// Builds the same "BGM_&lt;track&gt;" key and delegates to the string overload.
    /// </summary>
    public void ResumBGM(int track)
    {
        string bgmKey = string.Empty;
        bgmKey = string.Format("BGM_{0}", track);
        ResumBGM(bgmKey);
    }

    /// <summary>
    /// 恢复暂停的背景音乐
    /// </summary>
    public void ResumBGM(string key)
    {
        AudioInfo soundObj;
        if (audioBGM.TryGetValue(key, out soundObj))
        {
            AudioSource audioSource = soundObj.snd;
            if ((bool)audioSource)
            {
                audioSource.UnPause();
            }
        }
    }

    /// <summary>
    /// Releases every entry with no fade, and callbacks receive false.
    /// </summary>
    public void StopAllBGM()
    {
        foreach (AudioInfo src in audioBGM.Values)
        {
            FreeSoundSource(src);
        }
        audioBGM.Clear();

        __SetAudioWeight();
    }

    /// <summary>
    /// WaitForSeconds runs on scaled time, so the scheduled end follows Time.timeScale. Stopping
    /// with true reports a natural finish.
    /// </summary>
    private IEnumerator DestroyBGMCoroutine(string key, float time)
    {
        yield return new WaitForSeconds(time);
        __StopBGMWithKey(key, true);
    }

    /// <summary>
    /// The clip is read before release because FreeSoundSource clears it; the clip is then unloaded
    /// through Resources.UnloadAsset.
    /// </summary>
    private void FreeBGMSource(AudioSource audioSource)
    {
        AudioClip clip = null;
        if ((bool)audioSource)
        {
            clip = audioSource.clip;
        }
        FreeSoundSource(audioSource);

        if ((bool)clip)
        {
            Resources.UnloadAsset(clip);
        }
    }

    #region PlaySound

    /// <summary>
    /// A null go gives a pooled, unowned source; otherwise the source sits under the owner's
    /// "audio" child.
    /// </summary>
    private AudioInfo CreateSESoundObject(GameObject go, bool bLoop)
    {
        var audioInfo = new AudioInfo();

        AudioSource audioSource = CreateSoundObject(go);

        audioSource.volume = SEVolume;
        audioSource.loop = bLoop;
        audioSource.rolloffMode = AudioRolloffMode.Linear;

        audioInfo.snd = audioSource;

        return audioInfo;
    }

    /// <summary>
    /// Forwards the asynchronously loaded object to cb, which the play methods test before using
    /// it.
    /// </summary>
    private void LoadAudioClip(string path, System.Action<AudioClip> cb)
    {
        ResManager.Instance.LoadAsync<AudioClip>(path, (obj) =>
        {
            cb(obj);
        }, -1);


    }

    /// <summary>
    /// Without fading, an existing entry for the key is reused: its stop coroutine is cancelled and
    /// its previous callback is told false before the new clip restarts from time 0. The loop flag
    /// is set only when the entry is first created, so a reused entry keeps the loop setting of its
    /// first play.
    /// </summary>
    public void DoPlaySound(string key, AudioClip clip, float volume, int loopTime,
        System.Action<bool> callBack = null, GameObject Obj = null, bool bFadeOutIn = true, float fadeTime = 0, Ease ease = Ease.Linear)
    {
        if (null != clip)
        {
            Func<AudioSource> handle = () =>
            {
                AudioInfo info;
                audioSE.TryGetValue(key, out info);
                if (info == null)
                {
                    info = CreateSESoundObject(Obj, loopTime > 1 || loopTime == -1);
                }

                if (info.co != null)
                {
                    StopCoroutine(info.co);
                    info.co = null;
                }
                if (info.callBack != null)
                {
                    info.callBack(false);
                    info.callBack = null;
                }

                audioSE[key] = info;

                __SetAudioWeight();

                info.callBack = callBack;
                info.volume = volume;
                info.weight = _toSoundWeightRatio;
                info.co = null;

                AudioSource audioSource = info.snd;

                // An owned source is fully 3D (spatialBlend 1) and follows its owner; an unowned
                // one is 2D (spatialBlend 0).
                if ((bool)Obj)
                    audioSource.spatialBlend = 1;
                else
                    audioSource.spatialBlend = 0;

                audioSource.volume = volume * _toSoundWeightRatio * SEVolume;
                audioSource.mute = SEMute;
                audioSource.clip = clip;
                audioSource.time = 0;
                audioSource.pitch = soundSpeed;
                audioSource.Play();

                if (loopTime > 0)
                {
                    info.co = StartCoroutine(DestroySECoroutine(key, clip.length * loopTime));
                }

                return audioSource;
            };

            if (bFadeOutIn)
            {
                Func<AudioSource, float, System.Action, bool> fadeHandle = (audio, value, action) =>
                {
                    FadeAudio(audio, value * volume * SEVolume, fadeTime, () =>
                    {
                        action();
                    });
                    return true;
                };
                // With fading, the old entry is taken out of the dictionary before handle runs,
                // which forces handle to build a fresh source. The old source then fades to 0 and
                // is released while the new one fades in.
                if (audioSE.ContainsKey(key))
                {
                    var info = audioSE[key];
                    if (info.co != null)
                    {
                        StopCoroutine(info.co);
                        info.co = null;
                    }

                    if (info.callBack != null)
                    {
                        info.callBack(false);
                        info.callBack = null;
                    }

                    audioSE.Remove(key);
                    AudioSource audioSource = info.snd;
                    if ((bool)audioSource)
                    { 

                        fadeHandle(audioSource, 0, () => FreeSoundSource(audioSource));
                    }
                    var newSnd = handle();
                    newSnd.volume = 0;
                    fadeHandle(newSnd, 1, () => { });
                }
                else
                {
                    var newSnd = handle();
                    newSnd.volume = 0;
                    fadeHandle(newSnd, 1, () => { });
                }
            }
            else
            {
                // Restarts the same source immediately at full computed volume, with no fade.
                handle();
            }
        }
        else
        {
            if (callBack != null)
            {
                callBack(true);
            }
        }
    }

    /// <summary>
    /// play ui sound
    /// </summary>
    /// <param name="volume">Volume.</param>
    public string PlayUIAudio(AudioClip clip, float volume = 1f)
    {
        // Uses the current counter and then advances it, so consecutive UI sounds get keys ending
        // _1, _2 and so on and can overlap. loopTime 1 makes each one release itself after its
        // clip length.
        var track = soundTrack;
        soundTrack++;
        return PlaySoundWithClip(track, clip, volume, 1);
    }

    public string PlaySoundWithClip(int track, AudioClip clip, float volume, int loopTime, System.Action<bool> callBack = null, GameObject Obj = null, bool bFadeOutIn = true, float fadeTime = 0, Ease ease = Ease.Linear)
    {
        if (clip == null)
        {
            return string.Empty;
        }

        string soundKey = string.Empty;

        // Including the owner's instance ID keeps the same track number on different objects from
        // sharing an entry.
        if (Obj)
        {
            soundKey = string.Format("Sound_{0}_{1}", Obj.GetInstanceID(), track);
        }
        else
        {
            soundKey = string.Format("Sound_{0}_{1}", audioRoot.GetInstanceID(), track);
        }

        DoPlaySound(soundKey, clip, volume, loopTime, callBack, Obj, bFadeOutIn, fadeTime, ease);

        return soundKey;
    }

    /// <summary>
    /// play sound and only one instance of it would play
    /// </summary>
    /// <param name="track">Track.</param>
    /// <param name="Obj">Sound source Object.</param>
    /// <param name="path">path is relative path without sufix</param>
    /// <param name="volume">Volume.</param>
    /// <param name="loopTime">if it is 1 play only once, 2 twice and so on. if it is -1 or 0 play forever</param>
    public string PlaySound(int track, string path, float volume, int loopTime, System.Action<bool> callBack = null, GameObject Obj = null, bool bFadeOutIn = true, float fadeTime = 0, Ease ease = Ease.Linear)
    {
        // Same key scheme as PlaySoundWithClip. The key is returned before the asynchronous load
        // finishes, and a failed load plays nothing and invokes no callback.
        if (string.IsNullOrEmpty(path))
        {
            return string.Empty;
        }

        string soundKey = string.Empty;
        if (Obj)
        {
            soundKey = string.Format("Sound_{0}_{1}", Obj.GetInstanceID(), track);
        }
        else
        {
            soundKey = string.Format("Sound_{0}_{1}", audioRoot.GetInstanceID(), track);
        }

        AudioClip clip = null;
        LoadAudioClip(path, (ob) =>
        {
            clip = ob as AudioClip;
            if ((bool)clip)
            {
                DoPlaySound(soundKey, clip, volume, loopTime, callBack, Obj, bFadeOutIn, fadeTime, ease);
            }
        });

        return soundKey;
    }

    /// <summary>
    /// Stops immediately with no fade; bCallBack is passed to the entry's callback. Weights are
    /// recomputed whether or not the key existed.
    /// </summary>
    public void StopSE(string key, bool bCallBack = false)
    {
        AudioInfo audioInfo;
        if (audioSE.TryGetValue(key, out audioInfo))
        {
            audioSE.Remove(key);
            FreeSoundSource(audioInfo, bCallBack);
        }
        __SetAudioWeight();
    }
    /// <summary>
    /// Releases every effect with no fade, and callbacks receive false.
    /// </summary>
    public void StopAllSE()
    {
        foreach (AudioInfo src in audioSE.Values)
            FreeSoundSource(src);

        audioSE.Clear();
        __SetAudioWeight();
    }
    /// <summary>
    /// Runs after clip length times loopTime seconds of scaled time and reports a natural finish
    /// with true.
    /// </summary>
    private IEnumerator DestroySECoroutine(string key, float time)
    {
        yield return new WaitForSeconds(time);
        StopSE(key, true);
    }

    #endregion

    #region PlayVoice

    /// <summary>
    /// Like the effect version, but the initial volume comes from VoiceVolume.
    /// </summary>
    private AudioInfo CreateVoiceSoundObject(GameObject go, bool bLoop)
    {
        var audioInfo = new AudioInfo();

        AudioSource audioSource = CreateSoundObject(go);

        audioSource.volume = VoiceVolume;
        audioSource.loop = bLoop;
        audioSource.rolloffMode = AudioRolloffMode.Linear;

        audioInfo.snd = audioSource;

        return audioInfo;
    }

    /// <summary>
    /// Mirrors DoPlaySound, but uses the voice dictionary, mute flag, volume and weight ratio, and
    /// a fixed pitch of 1, so SetSoundSpeed does not affect voices.
    /// </summary>
    private void DoPlayVoice(string key, AudioClip clip, float volume, int loopTime,
        System.Action<bool> callBack = null, GameObject Obj = null, bool bFadeOutIn = true, float fadeTime = 0, Ease ease = Ease.Linear)
    {
        if (null != clip)
        {
            Func<AudioSource> handle = () =>
            {
                AudioInfo info;
                audioVoice.TryGetValue(key, out info);
                if (info == null)
                {
                    info = CreateVoiceSoundObject(Obj, loopTime > 1 || loopTime == -1);
                }

                if (info.co != null)
                {
                    StopCoroutine(info.co);
                    info.co = null;
                }
                if (info.callBack != null)
                {
                    info.callBack(false);
                    info.callBack = null;
                }

                audioVoice[key] = info;

                __SetAudioWeight();

                info.callBack = callBack;
                info.volume = volume;
                info.weight = _toVoiceWeightRatio;
                info.co = null;

                AudioSource audioSource = info.snd;

                if ((bool)Obj)
                    audioSource.spatialBlend = 1;
                else
                    audioSource.spatialBlend = 0;

                audioSource.volume = volume * _toVoiceWeightRatio * VoiceVolume;
                audioSource.mute = VoiceMute;
                audioSource.clip = clip;
                audioSource.time = 0;
                audioSource.pitch = 1f;
                audioSource.Play();

                if (loopTime > 0)
                {
                    info.co = StartCoroutine(DestroyVoiceCoroutine(key, clip.length * loopTime));
                }

                return audioSource;
            };

            if (bFadeOutIn)
            {
                Func<AudioSource, float, System.Action, bool> fadeHandle = (audio, value, action) =>
                {
                    FadeAudio(audio, value * volume * VoiceVolume, fadeTime, () =>
                    {
                        action();
                    });
                    return true;
                };
                if (audioVoice.ContainsKey(key))
                {
                    var info = audioVoice[key];
                    if (info.co != null)
                    {
                        StopCoroutine(info.co);
                        info.co = null;
                    }

                    if (info.callBack != null)
                    {
                        info.callBack(false);
                        info.callBack = null;
                    }

                    audioVoice.Remove(key);
                    AudioSource audioSource = info.snd;
                    if ((bool)audioSource)
                    {
                        fadeHandle(audioSource, 0,  () => FreeSoundSource(audioSource));
                    }
                    var newSnd = handle();
                    newSnd.volume = 0;
                    fadeHandle(newSnd, 1, () => { });
                }
                else
                {
                    var newSnd = handle();
                    newSnd.volume = 0;
                    fadeHandle(newSnd, 1, () => { });
                }
            }
            else
            {
                handle();
            }
        }
        else
        {
            if (callBack != null)
            {
                callBack(true);
            }
        }
    }


    /// <summary>
    /// Builds a "Voice_&lt;ownerId&gt;_&lt;track&gt;" key, with audioRoot standing in for a missing
    /// owner.
    /// </summary>
    public string PlayVoiceWithClip(int track, AudioClip clip, float volume, int loopTime, System.Action<bool> callBack = null, GameObject Obj = null, bool bFadeOutIn = true, float fadeTime = 0, Ease ease = Ease.Linear)
    {
        if (clip == null)
        {
            return string.Empty;
        }

        string soundKey = string.Empty;

        if (Obj)
        {
            soundKey = string.Format("Voice_{0}_{1}", Obj.GetInstanceID(), track);
        }
        else
        {
            soundKey = string.Format("Voice_{0}_{1}", audioRoot.GetInstanceID(), track);
        }

        DoPlayVoice(soundKey, clip, volume, loopTime, callBack, Obj, bFadeOutIn, fadeTime, ease);

        return soundKey;
    }

    /// <summary>
    /// Returns the key before the asynchronous load finishes; a failed load plays nothing.
    /// </summary>
    public string PlayVoice(int track, string path, float volume, int loopTime, System.Action<bool> callBack = null, GameObject Obj = null, bool bFadeOutIn = true, float fadeTime = 0, Ease ease = Ease.Linear)
    {
        if (string.IsNullOrEmpty(path))
        {
            return string.Empty;
        }

        string soundKey = string.Empty;
        if (Obj)
        {
            soundKey = string.Format("Voice_{0}_{1}", Obj.GetInstanceID(), track);
        }
        else
        {
            soundKey = string.Format("Voice_{0}_{1}", audioRoot.GetInstanceID(), track);
        }

        AudioClip clip = null;
        LoadAudioClip(path, (ob) =>
        {
            clip = ob as AudioClip;
            if ((bool)clip)
            {
                DoPlayVoice(soundKey, clip, volume, loopTime, callBack, Obj, bFadeOutIn, fadeTime, ease);
            }
        });

        return soundKey;
    }

    /// <summary>
    /// Stops immediately with no fade and recomputes weights, whether or not the key existed.
    /// </summary>
    public void StopVoice(string key, bool bCallBack = false)
    {
        AudioInfo audioInfo;
        if (audioVoice.TryGetValue(key, out audioInfo))
        {
            audioVoice.Remove(key);
            FreeSoundSource(audioInfo, bCallBack);
        }
        __SetAudioWeight();
    }
    public void StopAllVoice()
    {
        foreach (AudioInfo src in audioVoice.Values)
            FreeSoundSource(src);

        audioVoice.Clear();
        __SetAudioWeight();
    }
    /// <summary>
    /// Ends a voice after its loop count and reports true.
    /// </summary>
    private IEnumerator DestroyVoiceCoroutine(string key, float time)
    {
        yield return new WaitForSeconds(time);
        StopVoice(key, true);
    }

    #endregion

    /// <summary>
    /// Loads synchronously and returns the clip length in seconds, or -1 for an empty path or a
    /// failed load.
    /// </summary>
    public float GetAudioLength(string path)
    {
        if (string.IsNullOrEmpty(path))
        {
            return -1;
        }

        AudioClip clip = ResManager.Instance.LoadSync<AudioClip>(path);

        if (!clip)
        {
            return -1;
        }

        return clip.length;
    }


    /// <summary>
    /// The divisor is the weight of the highest-priority category with entries: background music
    /// always counts, and voice is checked after effects so it wins. For example, with effects
    /// playing and no voice the divisor is 80, giving targets of 0.625 for BGM, 1 for effects and
    /// 1.25 for voice. Each category's countdown is reset to WeightChangeTime so that Update eases
    /// toward the new targets.
    /// </summary>
    private void __SetAudioWeight()
    {
        int bgmCount = audioBGM.Count;
        int seCount = audioSE.Count;
        int voiceCount = audioVoice.Count;

        _toBGMWeightRatio = _currBGMWeightRatio;
        _toSoundWeightRatio = _currSoundWeightRatio;
        _toVoiceWeightRatio = _currVoiceWeightRatio;

        //用更简洁的方法实现该过程（不适合对语音/ 对白进行权重处理了）
        float maxValue = BGM_Weight;

        if (seCount > 0)
        {
            maxValue = Sound_Weight;
        }

        if (voiceCount > 0)
        {
            maxValue = Voice_Weight;
        }

        _toBGMWeightRatio = BGM_Weight / maxValue;
        _currBGMWeightLeftTime = WeightChangeTime;

        _toSoundWeightRatio = Sound_Weight / maxValue;
        _currSoundWeightLeftTime = WeightChangeTime;

        _toVoiceWeightRatio = Voice_Weight / maxValue;
        _currVoiceWeightLeftTime = WeightChangeTime;
    }

    /// <summary>
    /// Starts from the source's current volume. The change itself happens frame by frame in Update.
    /// Each call adds a separate fade, and all fades on one source write its volume each frame.
    /// </summary>
    private void FadeAudio(AudioSource audio, float to, float time, System.Action complete)
    {
        var fadeInfo = new AudioFadeInfo();
        fadeInfo.snd = audio;
        fadeInfo.from = audio.volume;
        fadeInfo.to = to;
        fadeInfo.fadeTime = time;
        fadeInfo.passTime = 0;
        fadeInfo.complete = complete;

        fadeAudios.Add(fadeInfo);
    }
    void Update()
    {
        //handle fade in out
        if (fadeAudios.Count > 0)
        {
            // For example, a fade from 0 to 0.8 over 2 s gives 0.2 after 0.5 s. passTime is
            // clamped so the value never overshoots, and a fadeTime of 0 jumps straight to the
            // target.
            foreach (var info in fadeAudios)
            {
                info.passTime += Time.deltaTime;
                if (info.passTime > info.fadeTime)
                {
                    info.passTime = info.fadeTime;
                }
                float val = info.fadeTime > 0 ? info.passTime / info.fadeTime * (info.to - info.from) + info.from : info.to;
                if ((bool)info.snd)
                    info.snd.volume = val;
            }

            // Finished fades are removed one at a time, and enumeration restarts after each
            // removal. This keeps the walk valid when a completion action, such as
            // FreeSoundSource, itself removes fades from the list.
            List<AudioFadeInfo>.Enumerator e = fadeAudios.GetEnumerator();
            while (e.MoveNext())
            {
                var info = e.Current;
                if (info.passTime >= info.fadeTime)
                {
                    fadeAudios.Remove(info);
                    e.Dispose();
                    if (info.complete != null)
                    {
                        info.complete();
                    }

                    e = fadeAudios.GetEnumerator();
                }
            }
            e.Dispose();
        }

        //handle weight change
        if (_currBGMWeightRatio != _toBGMWeightRatio)
        {
            float lerpRatio = Time.deltaTime / _currBGMWeightLeftTime;
            if (lerpRatio > 1)
            {
                lerpRatio = 1;
            }
            foreach (AudioInfo info in audioBGM.Values)
            {
                // Each entry's weight eases toward the target, and its volume is rebuilt as
                // per-play volume times weight times the global volume.
                info.weight = info.weight + (_toBGMWeightRatio - info.weight) * (lerpRatio);
                info.snd.volume = info.volume * info.weight * BGMVolume;
            }

            _currBGMWeightLeftTime = _currBGMWeightLeftTime - Time.deltaTime;
            if (_currBGMWeightLeftTime < 0)
            {
                _currBGMWeightLeftTime = 0;
            }
            // The category ratio moves by the same fraction, so this block stops running once the
            // ratio equals its target.
            _currBGMWeightRatio = _currBGMWeightRatio + (_toBGMWeightRatio - _currBGMWeightRatio) * (lerpRatio);
        }

        // Same easing for effects; destroyed sources are skipped.
        if (_currSoundWeightRatio != _toSoundWeightRatio)
        {
            float lerpRatio = Time.deltaTime / _currSoundWeightLeftTime;
            if (lerpRatio > 1)
            {
                lerpRatio = 1;
            }
            foreach (AudioInfo info in audioSE.Values)
            {
                info.weight = info.weight + (_toSoundWeightRatio - info.weight) * (lerpRatio);
                if ((bool)info.snd)
                    info.snd.volume = info.volume * info.weight * SEVolume;
            }

            _currSoundWeightLeftTime = _currSoundWeightLeftTime - Time.deltaTime;
            if (_currSoundWeightLeftTime < 0)
            {
                _currSoundWeightLeftTime = 0;
            }
            _currSoundWeightRatio = _currSoundWeightRatio + (_toSoundWeightRatio - _currSoundWeightRatio) * (lerpRatio);
        }

        // Same easing for voices; destroyed sources are skipped.
        if (_currVoiceWeightRatio != _toVoiceWeightRatio)
        {
            float lerpRatio = Time.deltaTime / _currVoiceWeightLeftTime;
            if (lerpRatio > 1)
            {
                lerpRatio = 1;
            }
            foreach (AudioInfo info in audioVoice.Values)
            {
                info.weight = info.weight + (_toVoiceWeightRatio - info.weight) * (lerpRatio);
                if ((bool)info.snd)
                    info.snd.volume = info.volume * info.weight * VoiceVolume;
            }

            _currVoiceWeightLeftTime = _currVoiceWeightLeftTime - Time.deltaTime;
            if (_currVoiceWeightLeftTime < 0)
            {
                _currVoiceWeightLeftTime = 0;
            }
            _currVoiceWeightRatio = _currVoiceWeightRatio + (_toVoiceWeightRatio - _currVoiceWeightRatio) * (lerpRatio);
        }


    }

    /// <summary>
    /// IClear entry point; obj is not read, and everything is cleared.
    /// </summary>
    public void OnClear(GameObject obj)
    {
        clear();
    }

    //设置全局速度
    public void SetSoundSpeed(float speed)
    {
        // Read only when an effect starts playing, so effects already playing keep their pitch.
        this.soundSpeed = speed;
    }
}
