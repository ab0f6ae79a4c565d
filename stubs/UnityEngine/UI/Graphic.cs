// Stand-in for UnityEngine.UI.Graphic (Unity engine): a UI element's colour; nothing is drawn.
namespace UnityEngine.UI
{
    public partial class Graphic : EventSystems.UIBehaviour
    {
        public virtual Color color { get; set; } = Color.white;
    }
}
