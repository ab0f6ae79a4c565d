// Stand-in for UnityEngine.HideInInspector (Unity engine): editor-only, no effect here.
namespace UnityEngine
{
    [System.AttributeUsage(System.AttributeTargets.Field | System.AttributeTargets.Property)]
    public sealed partial class HideInInspector : System.Attribute { }
}
