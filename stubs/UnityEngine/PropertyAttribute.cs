// Stand-in for UnityEngine.PropertyAttribute (Unity engine): base of the inspector attributes.
namespace UnityEngine
{
    [System.AttributeUsage(System.AttributeTargets.Field, Inherited = true, AllowMultiple = false)]
    public abstract partial class PropertyAttribute : System.Attribute { }
}
