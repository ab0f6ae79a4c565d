// Stand-in for Unity's UnityEngine.EventSystems.PointerEventData: a pointer event a host fills and sends.
namespace UnityEngine.EventSystems
{
    public partial class PointerEventData : BaseEventData
    {
        public enum InputButton
        {
            Left = 0,
            Right = 1,
            Middle = 2
        }

        public PointerEventData(EventSystem eventSystem) : base(eventSystem)
        {
        }

        /// <summary>The touch's fingerId; -1 for the left mouse button, as in Unity.</summary>
        public int pointerId { get; set; } = -1;
        public Vector2 position { get; set; }
        public Vector2 pressPosition { get; set; }
        public InputButton button { get; set; }

        /// <summary>The camera of the canvas pressed on; null for an overlay canvas.</summary>
        public Camera pressEventCamera { get; set; }
    }
}
