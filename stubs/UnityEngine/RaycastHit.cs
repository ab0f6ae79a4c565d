// Stand-in for UnityEngine.RaycastHit (Unity engine).
namespace UnityEngine
{
    public partial struct RaycastHit
    {
        public Vector3 point { get; set; }
        public Vector3 normal { get; set; }
        public float distance { get; set; }
        public Collider collider { get; set; }
        public Transform transform => collider != null ? collider.transform : null;
        /// <summary>The UV at the hit; filled for mesh colliders.</summary>
        public Vector2 textureCoord { get; set; }
        public int triangleIndex { get; set; }
    }
}
