// Stand-in for UnityEngine.Mesh (Unity engine): vertex normals.
namespace UnityEngine
{
    public partial class Mesh
    {
        public Vector3[] normals = new Vector3[0];
    }
}
