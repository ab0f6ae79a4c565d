// Stand-in for the Unity player's loop (Unity engine): the host API that the start (player/) and the tests call.
//   EngineHost.Reset()                      destroy every object, clear time, scenes, coroutines, caches, quit flag;
//                                           call at the start of each test.
//   EngineHost.SetPaths(data, persistent)   Application.dataPath (Assets; Resources and StreamingAssets below it)
//                                           and Application.persistentDataPath (created if missing).
//   EngineHost.Platform / ScreenWidth, ScreenHeight / FrameStep   what Application.platform and Screen report;
//                                           the unscaled seconds a frame lasts when no targetFrameRate is set.
//   EngineHost.Tick()                       run one frame: scene loads, Start, FixedUpdate steps, Update,
//                                           coroutines and Invoke, LateUpdate, end-of-frame coroutines, Destroy.
//   EngineHost.RunFrames(n)                 Tick n times (stops early on Application.Quit).
//   EngineHost.RunUntil(cond, maxFrames)    Tick until cond() holds; false if it did not within maxFrames.
//                                           Each frame also waits 1 ms of real time for work on other threads.
//   EngineHost.QuitRequested                set by Application.Quit; the frame that sees it sends OnApplicationQuit.
//   Input: EngineHost.SetMouse / SetTouches / SetKey / TouchSupported / SetGyroscope (EngineHost.Input.cs).
//   SceneManager.RegisterBuilder(name, fn)  a scene's root objects, built by fn when the scene loads (at the
//                                           next Tick); they wake (Awake, OnEnable) once fn has returned.
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static partial class EngineHost
    {
        internal enum Phase { Fixed, Update, EndOfFrame }
        internal sealed class InvokeEntry { public MonoBehaviour Owner; public string Method; public double Due; public float Rate; }

        internal static readonly List<GameObject> s_Objects = new List<GameObject>();
        internal static readonly List<MonoBehaviour> s_Behaviours = new List<MonoBehaviour>();
        internal static readonly List<Coroutine> s_Coroutines = new List<Coroutine>();
        internal static readonly List<InvokeEntry> s_Invokes = new List<InvokeEntry>();
        internal static readonly List<(Object obj, float due)> s_PendingDestroy = new List<(Object, float)>();
        internal static bool s_BuildingAsset;
        internal static double s_Time, s_FixedTime, s_Unscaled;
        internal static float s_DeltaTime, s_UnscaledDelta;
        internal static bool s_InFixed, s_QuitSent;
        internal static int s_Frame;

        public static RuntimePlatform Platform = RuntimePlatform.LinuxPlayer;
        public static int ScreenWidth = 1280, ScreenHeight = 720;
        public static float FrameStep = 1f / 60f;
        public static bool QuitRequested { get; internal set; }

        static EngineHost() { SetPaths(Path.Combine(AppContext.BaseDirectory, "Assets"), Path.Combine(Path.GetTempPath(), "persistent")); }

        public static void SetPaths(string dataPath, string persistentDataPath)
        {
            Application.s_DataPath = Path.GetFullPath(dataPath).Replace('\\', '/').TrimEnd('/');
            Application.s_PersistentDataPath = Path.GetFullPath(persistentDataPath).Replace('\\', '/').TrimEnd('/');
            Directory.CreateDirectory(Application.s_PersistentDataPath);
            PlayerPrefs.s_Loaded = false;
        }

        public static void Reset()
        {
            foreach (var go in s_Objects.ToArray())
                if (go.transform.parent == null) go.DestroyTree();
            s_Objects.Clear(); s_Behaviours.Clear(); s_Coroutines.Clear(); s_Invokes.Clear(); s_PendingDestroy.Clear();
            s_Time = s_FixedTime = s_Unscaled = 0; s_DeltaTime = s_UnscaledDelta = 0f; s_Frame = 0;
            s_InFixed = s_QuitSent = false; QuitRequested = false;
            Time.timeScale = 1f; Time.fixedDeltaTime = 0.02f; Application.targetFrameRate = -1;
            Resources.ClearCache();
            Input.ResetState();
            PlayerPrefs.s_Loaded = false;
            SceneManager.ResetScenes();
        }

        internal static void Register(MonoBehaviour mb) => s_Behaviours.Add(mb);
        internal static void Unregister(MonoBehaviour mb)
        {
            s_Behaviours.Remove(mb);
            s_Coroutines.RemoveAll(c => { if (c.m_Owner == mb) c.m_Done = true; return c.m_Owner == mb; });
            s_Invokes.RemoveAll(i => i.Owner == mb);
        }

        public static void RunFrames(int n) { for (int i = 0; i < n && !QuitRequested; i++) Tick(); }
        public static bool RunUntil(Func<bool> cond, int maxFrames)
        {
            for (int i = 0; i < maxFrames; i++)
            {
                if (cond()) return true;
                Tick();
                System.Threading.Thread.Sleep(1);   // lets real work on other threads (sockets, HTTP) get on
            }
            return cond();
        }

        public static void Tick()
        {
            float step = Application.targetFrameRate > 0 ? 1f / Application.targetFrameRate : FrameStep;
            s_Frame++;
            s_UnscaledDelta = step;
            s_Unscaled += step;
            s_DeltaTime = step * Time.timeScale;
            s_Time += s_DeltaTime;

            Input.BeginFrame();
            SceneManager.ProcessPending();
            RunStarts();
            s_InFixed = true;
            while (Time.fixedDeltaTime > 0f && s_FixedTime + Time.fixedDeltaTime <= s_Time + 1e-6)
            {
                s_FixedTime += Time.fixedDeltaTime;
                Broadcast("FixedUpdate");
                ResumeCoroutines(Phase.Fixed);
            }
            s_InFixed = false;
            RunStarts();
            Broadcast("Update");
            ResumeCoroutines(Phase.Update);
            RunInvokes();
            Broadcast("LateUpdate");
            ResumeCoroutines(Phase.EndOfFrame);
            ProcessDestroys();
            if (QuitRequested && !s_QuitSent)
            {
                s_QuitSent = true;
                foreach (var mb in s_Behaviours.ToArray()) if (!mb.m_Destroyed) mb.Send("OnApplicationQuit");
                PlayerPrefs.Save();
            }
        }

        static void RunStarts()
        {
            foreach (var mb in s_Behaviours.ToArray())
                if (!mb.m_Started && mb.m_EnabledCalled && !mb.m_Destroyed) { mb.m_Started = true; mb.Send("Start"); }
        }

        static void Broadcast(string message)
        {
            foreach (var mb in s_Behaviours.ToArray())
                if (mb.m_Started && mb.m_EnabledCalled && !mb.m_Destroyed) mb.Send(message);
        }

        static void ResumeCoroutines(Phase phase)
        {
            var ready = s_Coroutines.FindAll(c => c.Ready(phase));
            foreach (var c in ready)
                if (!c.m_Done && !c.m_Owner.m_Destroyed) c.Step();
        }

        static void RunInvokes()
        {
            foreach (var inv in s_Invokes.ToArray())
            {
                if (inv.Due > s_Time + 1e-5 || !s_Invokes.Contains(inv)) continue;
                if (inv.Rate > 0f) inv.Due += inv.Rate; else s_Invokes.Remove(inv);
                if (!inv.Owner.m_Destroyed && !inv.Owner.Send(inv.Method))
                    Debug.LogError($"Trying to Invoke method: {inv.Owner.GetType().Name}.{inv.Method} couldn't be called.");
            }
        }

        static void ProcessDestroys()
        {
            var due = s_PendingDestroy.FindAll(p => p.due <= s_Time + 1e-5);
            s_PendingDestroy.RemoveAll(p => p.due <= s_Time + 1e-5);
            foreach (var p in due) Object.DestroyNow(p.obj);
        }
    }
}
