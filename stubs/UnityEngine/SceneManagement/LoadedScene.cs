// Stand-in for Unity's loaded-scene record (Unity engine), behind the Scene handle.
namespace UnityEngine.SceneManagement
{
    internal sealed partial class LoadedScene
    {
        static int s_Next;
        public readonly int handle = ++s_Next;
        public string name;
    }
}
