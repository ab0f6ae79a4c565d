// Stand-in for UnityEngine.RangeAttribute (Unity engine): editor-only.
namespace UnityEngine
{
    public sealed partial class RangeAttribute : PropertyAttribute
    {
        public RangeAttribute(float min, float max) { }
    }
}
