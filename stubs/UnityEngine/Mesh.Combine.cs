// Stand-in for UnityEngine.Mesh (Unity engine): merging meshes into this one, their vertices moved by each
// instance's matrix when asked; colours only when a source has them. The stand-in keeps one submesh, so the
// instances' triangles always merge.
using System.Collections.Generic;

namespace UnityEngine
{
    public partial class Mesh
    {
        public void CombineMeshes(CombineInstance[] combine, bool mergeSubMeshes, bool useMatrices)
        {
            var verts = new List<Vector3>(); var norms = new List<Vector3>();
            var uvs = new List<Vector2>(); var cols = new List<Color>(); var tris = new List<int>();
            bool anyColors = false;
            foreach (CombineInstance ci in combine)
            {
                Mesh m = ci.mesh;
                if (m == null) continue;
                int offset = verts.Count;
                anyColors |= m.colors.Length > 0;
                foreach (Vector3 v in m.vertices) verts.Add(useMatrices ? ci.transform.MultiplyPoint3x4(v) : v);
                for (int i = 0; i < m.vertices.Length; i++)
                {
                    Vector3 n = i < m.normals.Length ? m.normals[i] : Vector3.zero;
                    norms.Add(useMatrices ? ci.transform.MultiplyVector(n) : n);
                    uvs.Add(i < m.uv.Length ? m.uv[i] : Vector2.zero);
                    cols.Add(i < m.colors.Length ? m.colors[i] : Color.white);
                }
                foreach (int t in m.triangles) tris.Add(t + offset);
            }
            Clear();
            vertices = verts.ToArray(); normals = norms.ToArray(); uv = uvs.ToArray();
            colors = anyColors ? cols.ToArray() : new Color[0]; triangles = tris.ToArray();
            RecalculateBounds();
        }
    }
}
