// Stand-in for UnityEngine.CombineInstance (Unity engine): a mesh to merge, its submesh and its matrix.
namespace UnityEngine
{
    public partial struct CombineInstance
    {
        public Mesh mesh { get; set; }
        public int subMeshIndex { get; set; }
        public Matrix4x4 transform { get; set; }
    }
}
