// Stand-in for UnityEngine.EventSystems.PointerEventData (Unity engine): one pointer event.
namespace UnityEngine.EventSystems
{
    public partial class PointerEventData
    {
        public enum InputButton { Left, Right, Middle }

        public InputButton button;
        public PointerEventData(EventSystem eventSystem) { }
    }
}
