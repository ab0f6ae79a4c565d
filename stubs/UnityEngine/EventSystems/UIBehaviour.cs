// Stand-in for UnityEngine.EventSystems.UIBehaviour (Unity engine): base of the UI components.
namespace UnityEngine.EventSystems
{
    public partial class UIBehaviour : MonoBehaviour
    {
    }
}
