// Stand-in for UnityEngine.DisallowMultipleComponent (Unity engine): editor-only.
namespace UnityEngine
{
    [System.AttributeUsage(System.AttributeTargets.Class, Inherited = false)]
    public sealed partial class DisallowMultipleComponent : System.Attribute { }
}
