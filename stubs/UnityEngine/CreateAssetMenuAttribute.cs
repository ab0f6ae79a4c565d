// Stand-in for UnityEngine.CreateAssetMenuAttribute (Unity engine): editor-only.
namespace UnityEngine
{
    [System.AttributeUsage(System.AttributeTargets.Class)]
    public sealed partial class CreateAssetMenuAttribute : System.Attribute
    {
    }
}
