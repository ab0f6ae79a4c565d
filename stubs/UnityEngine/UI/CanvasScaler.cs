// Stand-in for Unity's UnityEngine.UI.CanvasScaler: the reference resolution a canvas is laid out for.
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public partial class CanvasScaler : UIBehaviour
    {
        public Vector2 referenceResolution = new Vector2(800, 600);
    }
}
