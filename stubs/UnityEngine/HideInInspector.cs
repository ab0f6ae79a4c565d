// Stand-in for UnityEngine.HideInInspector (Unity engine): editor-only, no effect here.
namespace UnityEngine
{
    [System.AttributeUsage(System.AttributeTargets.Field)]
    public sealed partial class HideInInspector : System.Attribute { }
}
