// Stand-in for Unity's UnityEngine.UI.Mask: clips its children to its rect, so raycasts outside it miss.
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public partial class Mask : UIBehaviour, ICanvasRaycastFilter
    {
        public RectTransform rectTransform
        {
            get { return GetComponent<RectTransform>(); }
        }

        public virtual bool IsRaycastLocationValid(Vector2 sp, Camera eventCamera)
        {
            return !isActiveAndEnabled || RectTransformUtility.RectangleContainsScreenPoint(rectTransform, sp, eventCamera);
        }
    }
}
