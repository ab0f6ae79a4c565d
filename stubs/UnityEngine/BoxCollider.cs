// Stand-in for UnityEngine.BoxCollider (Unity engine): a box in its object's space that rays hit.
namespace UnityEngine
{
    public partial class BoxCollider : Collider
    {
        public Vector3 center;
        public Vector3 size = Vector3.one;
    }
}
