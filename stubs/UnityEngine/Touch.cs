// Stand-in for UnityEngine.Touch (Unity engine): one finger, as the host reports it (EngineHost.SetTouches).
namespace UnityEngine
{
    public partial struct Touch
    {
        public int fingerId { get; set; }
        public Vector2 position { get; set; }
        public Vector2 deltaPosition { get; set; }
        public TouchPhase phase { get; set; }
    }
}
