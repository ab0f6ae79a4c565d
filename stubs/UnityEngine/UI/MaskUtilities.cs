// Stand-in for Unity's UnityEngine.UI.MaskUtilities: the canvas a graphic sorts under and how many masks enclose it.
namespace UnityEngine.UI
{
    public partial class MaskUtilities
    {
        /// <summary>The nearest enclosing canvas that overrides sorting, else the outermost canvas.</summary>
        public static Transform FindRootSortOverrideCanvas(Transform start)
        {
            Canvas found = null;
            for (var t = start; t != null; t = t.parent)
            {
                var canvas = t.GetComponent<Canvas>();
                if (canvas != null && canvas.isActiveAndEnabled)
                {
                    found = canvas;
                    if (canvas.overrideSorting) break;
                }
            }
            return found == null ? null : found.transform;
        }

        /// <summary>The number of active masks from transform up to stopAfter (inclusive).</summary>
        public static int GetStencilDepth(Transform transform, Transform stopAfter)
        {
            int depth = 0;
            if (transform == stopAfter) return depth;
            for (var t = transform.parent; t != null; t = t.parent)
            {
                var mask = t.GetComponent<Mask>();
                if (mask != null && mask.IsActive()) depth++;
                if (t == stopAfter) break;
            }
            return depth;
        }
    }
}
