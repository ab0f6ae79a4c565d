// Stand-in for UnityEngine.Event (Unity engine): an IMGUI key event, the typed character or key.
namespace UnityEngine
{
    public partial class Event
    {
        public char character;
        public KeyCode keyCode;
    }
}
