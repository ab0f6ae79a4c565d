// Stand-in for UnityEngine.ExecuteInEditMode (Unity engine): editor-only.
namespace UnityEngine
{
    [System.AttributeUsage(System.AttributeTargets.Class)]
    public sealed partial class ExecuteInEditMode : System.Attribute { }
}
