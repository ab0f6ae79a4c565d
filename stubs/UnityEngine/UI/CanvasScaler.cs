// Stand-in for UnityEngine.UI.CanvasScaler (Unity engine): marks a scaled canvas; no layout is computed.
namespace UnityEngine.UI
{
    public partial class CanvasScaler : EventSystems.UIBehaviour
    {
    }
}
