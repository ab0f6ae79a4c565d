// Stand-in for UnityEngine.ContextMenu (Unity engine): editor-only.
namespace UnityEngine
{
    [System.AttributeUsage(System.AttributeTargets.Method, AllowMultiple = true)]
    public sealed partial class ContextMenu : System.Attribute
    {
        public ContextMenu(string itemName) { }
    }
}
