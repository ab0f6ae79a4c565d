// Stand-in for UnityEngine.SceneManagement.SceneManager (Unity engine). Engine scenes are not written: the host
// registers a builder per scene name (RegisterBuilder).
// A load takes effect at the start of the next frame, as in Unity; Single mode destroys the loaded scenes' roots
// except those kept with DontDestroyOnLoad, then runs the builder; what it builds wakes once it returns.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.SceneManagement
{
    public partial class SceneManager
    {
        static readonly List<(string name, Action build)> s_Builders = new List<(string, Action)>();
        static readonly List<LoadedScene> s_Loaded = new List<LoadedScene>();
        static readonly List<(string name, LoadSceneMode mode, AsyncOperation op)> s_Pending = new List<(string, LoadSceneMode, AsyncOperation)>();
        static LoadedScene s_Active;
        internal static LoadedScene DontDestroyScene = new LoadedScene { name = "DontDestroyOnLoad" };
        internal static bool s_Building;

        public static event Action<Scene, LoadSceneMode> sceneLoaded;
        public static event Action<Scene> sceneUnloaded;

        public static void RegisterBuilder(string name, Action builder)
        {
            s_Builders.RemoveAll(b => b.name == name);
            s_Builders.Add((name, builder));
        }

        internal static LoadedScene ActiveSceneData => s_Active;

        internal static void ResetScenes()
        {
            s_Loaded.Clear(); s_Pending.Clear();
            DontDestroyScene = new LoadedScene { name = "DontDestroyOnLoad" };
            s_Active = new LoadedScene { name = "Untitled" };
            s_Loaded.Add(s_Active);
        }
        static SceneManager() { ResetScenes(); }

        public static int sceneCount => s_Loaded.Count;
        public static Scene GetActiveScene() => new Scene(s_Active);
        public static Scene GetSceneAt(int index) => new Scene(s_Loaded[index]);
        public static Scene[] GetAllScenes() => s_Loaded.Select(s => new Scene(s)).ToArray();
        public static Scene GetSceneByName(string name) => new Scene(s_Loaded.FirstOrDefault(s => s.name == name));

        public static void LoadScene(string sceneName) => LoadScene(sceneName, LoadSceneMode.Single);
        public static void LoadScene(string sceneName, LoadSceneMode mode) => Queue(sceneName, mode);
        public static AsyncOperation LoadSceneAsync(string sceneName) => LoadSceneAsync(sceneName, LoadSceneMode.Single);
        public static AsyncOperation LoadSceneAsync(string sceneName, LoadSceneMode mode) => Queue(sceneName, mode);


        static AsyncOperation Queue(string name, LoadSceneMode mode)
        {
            if (!s_Builders.Any(b => b.name == name))
            {
                Debug.LogError($"Scene '{name}' couldn't be loaded because it has not been added to the build settings.");
                return null;
            }
            var op = new AsyncOperation();
            s_Pending.Add((name, mode, op));
            return op;
        }

        public static AsyncOperation UnloadSceneAsync(string sceneName) => UnloadSceneAsync(GetSceneByName(sceneName));
        public static AsyncOperation UnloadSceneAsync(Scene scene)
        {
            if (scene.m_Data == null || !s_Loaded.Contains(scene.m_Data) || s_Loaded.Count == 1) return null;
            Unload(scene.m_Data);
            if (s_Active == scene.m_Data) s_Active = s_Loaded[0];
            // The scene is unloaded and sceneUnloaded raised before this returns, and the
            // operation is already done, whereas Unity unloads over later frames.
            var op = new AsyncOperation();
            op.Complete();
            return op;
        }

        static void Unload(LoadedScene s)
        {
            foreach (var go in new Scene(s).GetRootGameObjects()) go.DestroyTree();
            s_Loaded.Remove(s);
            sceneUnloaded?.Invoke(new Scene(s));
        }

        // Called by EngineHost at the start of a frame.
        internal static void ProcessPending()
        {
            while (s_Pending.Count > 0)
            {
                var (name, mode, op) = s_Pending[0];
                if (!op.allowSceneActivation) { op.progress = 0.9f; return; }
                s_Pending.RemoveAt(0);
                var scene = new LoadedScene { name = name };
                if (mode == LoadSceneMode.Single)
                    foreach (var s in s_Loaded.ToArray()) Unload(s);
                s_Loaded.Add(scene);
                if (mode == LoadSceneMode.Single || s_Active == null) s_Active = scene;
                var active = s_Active;
                s_Active = scene;   // the builder's objects belong to the scene being loaded
                s_Building = true;
                try { s_Builders.First(b => b.name == name).build?.Invoke(); }
                finally { s_Building = false; }
                s_Active = active;
                // As in a loaded scene, the objects wake (Awake, OnEnable) once all of them exist.
                var built = EngineHost.s_Objects.Where(g => g.m_Pending).ToList();
                foreach (var g in built) g.m_Pending = false;
                foreach (var g in built) g.RefreshActive();
                sceneLoaded?.Invoke(new Scene(scene), mode);
                op.Complete();
            }
        }
    }
}
