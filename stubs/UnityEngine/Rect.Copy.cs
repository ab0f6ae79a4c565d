// Stand-in for UnityEngine.Rect (Unity engine): the copy constructor.
namespace UnityEngine
{
    public partial struct Rect
    {
        public Rect(Rect source) : this(source.x, source.y, source.width, source.height) { }
    }
}
