// Stand-in for Unity's UnityEngine.EventSystems.RaycastResult: one hit of EventSystem.RaycastAll.
namespace UnityEngine.EventSystems
{
    public partial struct RaycastResult
    {
        public GameObject gameObject;
        public int depth;
    }
}
