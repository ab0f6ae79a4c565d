// Stand-in for UnityEngine.LineRenderer (Unity engine): holds its points and widths; nothing is drawn. Setting a
// point past positionCount logs an error and changes nothing, as Unity does.
namespace UnityEngine
{
    public partial class LineRenderer : Renderer
    {
        Vector3[] m_Positions = new Vector3[0];
        public float startWidth = 1f, endWidth = 1f;

        public int positionCount
        {
            get => m_Positions.Length;
            set => System.Array.Resize(ref m_Positions, value);
        }

        public void SetPosition(int index, Vector3 position)
        {
            if (index < 0 || index >= m_Positions.Length) Debug.LogError("LineRenderer.SetPosition index out of bounds!");
            else m_Positions[index] = position;
        }
        public Vector3 GetPosition(int index) => m_Positions[index];
    }
}
