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
    }
}
