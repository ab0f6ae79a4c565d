// Stand-in for UnityEngine.Collider2D (Unity engine): a 2D shape that point and ray queries hit.
namespace UnityEngine
{
    public partial class Collider2D : Behaviour
    {
        /// <summary>Whether the world point lies inside the shape.</summary>
        public virtual bool OverlapPoint(Vector2 point) => false;
    }
}
