// Stand-in for Unity's UnityEngine.UI.GraphicRaycaster: finds the raycast-target graphics under a screen
// point among its children; EventSystem.RaycastAll asks every active one.
using System.Collections.Generic;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public partial class GraphicRaycaster : UIBehaviour
    {
        internal static readonly List<GraphicRaycaster> s_Active = new List<GraphicRaycaster>();

        public bool ignoreReversedGraphics = true;

        protected override void OnEnable()
        {
            s_Active.Add(this);
        }

        protected override void OnDisable()
        {
            s_Active.Remove(this);
        }

        public Camera eventCamera
        {
            get
            {
                var canvas = GetComponent<Canvas>();
                return canvas == null || canvas.renderMode == RenderMode.ScreenSpaceOverlay ? null : canvas.worldCamera;
            }
        }

        /// <summary>Adds a hit for each graphic containing the point; depth grows in drawing order
        /// (children after parents, later siblings after earlier ones) and with the canvas sorting order.</summary>
        public void Raycast(PointerEventData eventData, List<RaycastResult> resultAppendList)
        {
            var canvas = GetComponent<Canvas>();
            int order = canvas == null ? 0 : canvas.sortingOrder;
            var graphics = GetComponentsInChildren<Graphic>();
            for (int i = 0; i < graphics.Length; i++)
            {
                var g = graphics[i];
                if (!g.raycastTarget || !g.isActiveAndEnabled
                    || !RectTransformUtility.RectangleContainsScreenPoint(g.rectTransform, eventData.position, eventCamera)
                    || !g.Raycast(eventData.position, eventCamera))
                {
                    continue;
                }
                resultAppendList.Add(new RaycastResult { gameObject = g.gameObject, depth = order * 100000 + i });
            }
        }
    }
}
