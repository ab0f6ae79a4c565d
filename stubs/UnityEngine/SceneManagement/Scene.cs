// Stand-in for UnityEngine.SceneManagement.Scene (Unity engine): a handle on a loaded scene.
using System.Linq;

namespace UnityEngine.SceneManagement
{
    public partial struct Scene
    {
        internal readonly LoadedScene m_Data;
        internal Scene(LoadedScene data) { m_Data = data; }

        public string name => m_Data?.name;
        public int handle => m_Data?.handle ?? 0;
        /// <summary>
        /// Stays true after the scene unloads, unlike Unity, where IsValid then gives false.
        /// </summary>
        public bool IsValid() => m_Data != null;

        public GameObject[] GetRootGameObjects()
        {
            var d = m_Data;
            return EngineHost.s_Objects.Where(g => g.m_Scene == d && g.transform.parent == null).ToArray();
        }

        public static bool operator ==(Scene a, Scene b) => a.m_Data == b.m_Data;
        public static bool operator !=(Scene a, Scene b) => a.m_Data != b.m_Data;
        public override bool Equals(object o) => o is Scene s && s == this;
        public override int GetHashCode() => handle;
    }
}
