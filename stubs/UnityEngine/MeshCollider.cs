// Stand-in for UnityEngine.MeshCollider (Unity engine): the mesh it collides with.
namespace UnityEngine
{
    public partial class MeshCollider : Collider
    {
        public Mesh sharedMesh;
    }
}
