// Stand-in for UnityEngine.AddComponentMenu (Unity engine): editor-only.
namespace UnityEngine
{
    [System.AttributeUsage(System.AttributeTargets.Class)]
    public sealed partial class AddComponentMenu : System.Attribute
    {
        public AddComponentMenu(string menuName) { }
    }
}
