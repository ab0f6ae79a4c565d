// Stand-in for Unity's UnityEngine.Canvas: the root of a UI tree with its render mode and sorting.
namespace UnityEngine
{
    [RequireComponent(typeof(RectTransform))]
    public sealed partial class Canvas : Behaviour
    {
        public RenderMode renderMode = RenderMode.ScreenSpaceOverlay;
        public Camera worldCamera;
        public bool overrideSorting;
        public int sortingOrder;
        public string sortingLayerName = "Default";
        public float referencePixelsPerUnit = 100;
    }
}
