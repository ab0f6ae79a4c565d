// Stand-in for Unity's UnityEngine.EventSystems.RaycastResult: one hit of EventSystem.RaycastAll.
using UnityEngine.UI;

namespace UnityEngine.EventSystems
{
    public partial struct RaycastResult
    {
        public GameObject gameObject;
        public GraphicRaycaster module;
        public int depth;
        public Vector2 screenPosition;

        public bool isValid
        {
            get { return module != null && gameObject != null; }
        }
    }
}
