// Stand-in for Unity's UnityEngine.UI.Shadow: puts an offset, tinted copy of the vertices under them.
using System.Collections.Generic;

namespace UnityEngine.UI
{
    public partial class Shadow : BaseMeshEffect
    {
        public Color effectColor = new Color(0f, 0f, 0f, 0.5f);
        public Vector2 effectDistance = new Vector2(1f, -1f);
        public bool useGraphicAlpha = true;

        public override void ModifyMesh(VertexHelper vh)
        {
            if (!IsActive())
            {
                return;
            }
            var verts = new List<UIVertex>();
            vh.GetUIVertexStream(verts);
            ApplyShadow(verts, effectColor, 0, verts.Count, effectDistance.x, effectDistance.y);
            vh.Clear();
            vh.AddUIVertexTriangleStream(verts);
        }

        /// <summary>Inserts, before all vertices, a copy of verts[start..end) moved by (x, y) in the shadow colour.</summary>
        protected void ApplyShadow(List<UIVertex> verts, Color32 color, int start, int end, float x, float y)
        {
            var shadow = new List<UIVertex>();
            for (int i = start; i < end; i++)
            {
                var v = verts[i];
                var c = color;
                if (useGraphicAlpha)
                {
                    c.a = (byte)(c.a * v.color.a / 255);
                }
                v.position += new Vector3(x, y, 0);
                v.color = c;
                shadow.Add(v);
            }
            verts.InsertRange(0, shadow);
        }
    }
}
