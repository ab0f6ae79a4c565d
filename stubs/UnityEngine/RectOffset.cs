// Stand-in for UnityEngine.RectOffset (Unity engine).
namespace UnityEngine
{
    public partial class RectOffset
    {
    }
}
