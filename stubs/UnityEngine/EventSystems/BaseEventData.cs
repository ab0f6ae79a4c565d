// Stand-in for Unity's UnityEngine.EventSystems.BaseEventData: an event sent through ExecuteEvents.
namespace UnityEngine.EventSystems
{
    public partial class BaseEventData
    {
        public BaseEventData(EventSystem eventSystem)
        {
        }
    }
}
