// Stand-in for UnityEngine.HeaderAttribute (Unity engine): editor-only.
namespace UnityEngine
{
    [System.AttributeUsage(System.AttributeTargets.Field, Inherited = true, AllowMultiple = true)]
    public partial class HeaderAttribute : PropertyAttribute
    {
        public HeaderAttribute(string header) { }
    }
}
