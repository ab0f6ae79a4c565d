// Stand-in for Unity's UnityEngine.EventSystems.IUpdateSelectedHandler.
namespace UnityEngine.EventSystems
{
    public interface IUpdateSelectedHandler : IEventSystemHandler
    {
        void OnUpdateSelected(BaseEventData eventData);
    }
}
