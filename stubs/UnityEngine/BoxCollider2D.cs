// Stand-in for UnityEngine.BoxCollider2D (Unity engine): a rectangle in its object's space.
namespace UnityEngine
{
    public partial class BoxCollider2D : Collider2D
    {
        public Vector2 offset;
        public Vector2 size = Vector2.one;

        public override bool OverlapPoint(Vector2 point)
        {
            Vector3 p = transform.InverseTransformPoint(point);
            return Mathf.Abs(p.x - offset.x) <= size.x * 0.5f && Mathf.Abs(p.y - offset.y) <= size.y * 0.5f;
        }
    }
}
