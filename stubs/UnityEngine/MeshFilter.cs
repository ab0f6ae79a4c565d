// Stand-in for UnityEngine.MeshFilter (Unity engine): the mesh its renderer draws.
namespace UnityEngine
{
    public partial class MeshFilter : Component
    {
        public Mesh sharedMesh;
        public Mesh mesh { get => sharedMesh; set => sharedMesh = value; }
    }
}
