// Stand-in for UnityEngine.RectOffset (Unity engine): padding on the four sides.
namespace UnityEngine
{
    public partial class RectOffset
    {
        public int left, right, top, bottom;
    }
}
