// Stand-in for UnityEngine.Renderer (Unity engine): its material and bounds; nothing is drawn. Reading material
// gives the renderer its own copy of the shared material (or of an assigned one other renderers use), as in Unity.
namespace UnityEngine
{
    public partial class Renderer : Component
    {
        Material m_Material;
        bool m_Own;
        public Bounds bounds;
        public bool enabled = true;

        public Material sharedMaterial { get => m_Material; set { m_Material = value; m_Own = false; } }
        public Material material
        {
            get
            {
                if (m_Material != null && (!m_Own || SharedWithOthers())) { m_Material = new Material(m_Material); m_Own = true; }
                return m_Material;
            }
            set { m_Material = value; m_Own = true; }
        }

        // An assigned material that other renderers also use is copied on the next read, as in Unity.
        bool SharedWithOthers()
        {
            foreach (var r in FindObjectsOfType<Renderer>())
                if (r != this && ReferenceEquals(r.m_Material, m_Material)) return true;
            return false;
        }
    }
}
