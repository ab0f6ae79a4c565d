// Stand-in for UnityEngine.EventSystems.EventSystem (Unity engine): the current input event system.
namespace UnityEngine.EventSystems
{
    public partial class EventSystem : UIBehaviour
    {
        public static EventSystem current { get; set; }

        protected void OnEnable()
        {
            if (current == null) current = this;
        }
    }
}
