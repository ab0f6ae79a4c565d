// Stand-in for UnityEngine.SceneManagement.Scene (Unity engine): a handle on a loaded scene.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.SceneManagement
{
    public partial struct Scene
    {
        internal readonly LoadedScene m_Data;
        internal Scene(LoadedScene data) { m_Data = data; }

        public string name => m_Data?.name;
        public int buildIndex => m_Data?.buildIndex ?? -1;
        public int handle => m_Data?.handle ?? 0;
        public bool isLoaded => m_Data != null && m_Data.isLoaded;
        public bool IsValid() => m_Data != null;
        public int rootCount => GetRootGameObjects().Length;
        public string path => m_Data == null ? "" : "Assets/Scenes/" + m_Data.name + ".unity";

        public GameObject[] GetRootGameObjects()
        {
            var d = m_Data;
            return EngineHost.s_Objects.Where(g => g.m_Scene == d && g.transform.parent == null).ToArray();
        }
        public void GetRootGameObjects(List<GameObject> roots) { roots.Clear(); roots.AddRange(GetRootGameObjects()); }

        public static bool operator ==(Scene a, Scene b) => a.m_Data == b.m_Data;
        public static bool operator !=(Scene a, Scene b) => a.m_Data != b.m_Data;
        public override bool Equals(object o) => o is Scene s && s == this;
        public override int GetHashCode() => handle;
    }
}
