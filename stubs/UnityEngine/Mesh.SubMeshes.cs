// Stand-in for UnityEngine.Mesh (Unity engine): the stand-in keeps one submesh, the whole triangle list.
namespace UnityEngine
{
    public partial class Mesh
    {
        public int subMeshCount => 1;
        public int[] GetTriangles(int submesh) => (int[])triangles.Clone();
        public void SetTriangles(int[] triangles, int submesh) => this.triangles = (int[])triangles.Clone();
    }
}
