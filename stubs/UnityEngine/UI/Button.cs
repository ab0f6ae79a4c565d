// Stand-in for UnityEngine.UI.Button (uGUI).
namespace UnityEngine.UI
{
    public partial class Button : Selectable
    {
    }
}
