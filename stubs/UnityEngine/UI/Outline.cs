// Stand-in for Unity's UnityEngine.UI.Outline: a shadow in each of the four diagonal directions.
using System.Collections.Generic;

namespace UnityEngine.UI
{
    public partial class Outline : Shadow
    {
        public override void ModifyMesh(VertexHelper vh)
        {
            if (!IsActive())
            {
                return;
            }
            var verts = new List<UIVertex>();
            vh.GetUIVertexStream(verts);
            int count = verts.Count;
            ApplyShadow(verts, effectColor, verts.Count - count, verts.Count, effectDistance.x, effectDistance.y);
            ApplyShadow(verts, effectColor, verts.Count - count, verts.Count, effectDistance.x, -effectDistance.y);
            ApplyShadow(verts, effectColor, verts.Count - count, verts.Count, -effectDistance.x, effectDistance.y);
            ApplyShadow(verts, effectColor, verts.Count - count, verts.Count, -effectDistance.x, -effectDistance.y);
            vh.Clear();
            vh.AddUIVertexTriangleStream(verts);
        }
    }
}
