// Stand-in for UnityEngine.RaycastHit2D (Unity engine).
namespace UnityEngine
{
    public partial struct RaycastHit2D
    {
        public Collider2D collider { get; set; }
        public Vector2 point { get; set; }
        public float distance { get; set; }
    }
}
