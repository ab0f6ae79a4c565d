// Stand-in for UnityEngine.Renderer's shared material array (Unity engine): one submesh, so the shared material.
namespace UnityEngine
{
    public partial class Renderer
    {
        public Material[] sharedMaterials => m_Material == null ? new Material[0] : new[] { m_Material };
    }
}
