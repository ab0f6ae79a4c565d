// Stand-in for Unity's UnityEngine.UI.Selectable: the base of interactive controls.
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public partial class Selectable : UIBehaviour
    {
        public bool interactable = true;
        public Graphic targetGraphic;

        public virtual bool IsInteractable()
        {
            return interactable;
        }
    }
}
