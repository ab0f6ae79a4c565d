// Stand-in for UnityEngine.Mesh (Unity engine): vertex normals; as in Unity, reading gives a copy.
namespace UnityEngine
{
    public partial class Mesh
    {
        Vector3[] m_Normals = new Vector3[0];
        public Vector3[] normals { get => (Vector3[])m_Normals.Clone(); set => m_Normals = (Vector3[])value.Clone(); }
    }
}
