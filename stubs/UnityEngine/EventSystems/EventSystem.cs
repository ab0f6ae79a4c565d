// Stand-in for Unity's UnityEngine.EventSystems.EventSystem: the current event system and the raycast
// over every active GraphicRaycaster. A host sends pointer events to the hits through ExecuteEvents.
using System.Collections.Generic;
using UnityEngine.UI;

namespace UnityEngine.EventSystems
{
    public partial class EventSystem : UIBehaviour
    {
        static readonly List<EventSystem> s_Systems = new List<EventSystem>();

        public static EventSystem current
        {
            get { return s_Systems.Count > 0 ? s_Systems[0] : null; }
        }

        protected override void OnEnable()
        {
            s_Systems.Add(this);
        }

        protected override void OnDisable()
        {
            s_Systems.Remove(this);
        }

        /// <summary>Fills raycastResults with the graphics under eventData.position, topmost first.</summary>
        public void RaycastAll(PointerEventData eventData, List<RaycastResult> raycastResults)
        {
            raycastResults.Clear();
            foreach (var raycaster in GraphicRaycaster.s_Active)
            {
                raycaster.Raycast(eventData, raycastResults);
            }
            raycastResults.Sort((a, b) => b.depth.CompareTo(a.depth));
        }
    }
}
