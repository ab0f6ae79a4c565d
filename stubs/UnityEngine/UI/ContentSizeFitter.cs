// Stand-in for Unity's UnityEngine.UI.ContentSizeFitter: which axes follow the Graphic's preferred size.
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public partial class ContentSizeFitter : UIBehaviour
    {
        public enum FitMode
        {
            Unconstrained,
            MinSize,
            PreferredSize
        }

        public FitMode horizontalFit = FitMode.Unconstrained;
        public FitMode verticalFit = FitMode.Unconstrained;
    }
}
