// Stand-in for UnityEngine.RangeAttribute (Unity engine): editor-only.
namespace UnityEngine
{
    public sealed partial class RangeAttribute : PropertyAttribute
    {
        public readonly float min, max;
        public RangeAttribute(float min, float max) { this.min = min; this.max = max; }
    }
}
