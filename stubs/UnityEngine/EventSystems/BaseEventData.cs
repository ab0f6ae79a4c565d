// Stand-in for Unity's UnityEngine.EventSystems.BaseEventData: an event sent through ExecuteEvents.
namespace UnityEngine.EventSystems
{
    public partial class BaseEventData
    {
        protected EventSystem m_EventSystem;

        public BaseEventData(EventSystem eventSystem)
        {
            m_EventSystem = eventSystem;
        }

        public bool used { get; private set; }

        public void Use()
        {
            used = true;
        }

        public GameObject selectedObject { get; set; }
    }
}
