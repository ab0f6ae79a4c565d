// Stand-in for UnityEngine.SkinnedMeshRenderer (Unity engine): no bones are applied, so the baked pose is
// the shared mesh itself.
namespace UnityEngine
{
    public partial class SkinnedMeshRenderer : Renderer
    {
        public Mesh sharedMesh;

        public void BakeMesh(Mesh mesh)
        {
            mesh.Clear();
            mesh.vertices = (Vector3[])sharedMesh.vertices.Clone();
            mesh.colors = (Color[])sharedMesh.colors.Clone();
            mesh.uv = (Vector2[])sharedMesh.uv.Clone();
            mesh.triangles = (int[])sharedMesh.triangles.Clone();
            mesh.RecalculateBounds();
        }
    }
}
