// Stand-in for UnityEngine.Physics (Unity engine): ray casts against the enabled colliders of active objects:
// boxes (in their object's space) and mesh colliders' triangles (either face). No bodies are simulated.
using System.Collections.Generic;

namespace UnityEngine
{
    public static partial class Physics
    {
        public static RaycastHit[] RaycastAll(Ray ray) => RaycastAll(ray, Mathf.Infinity);

        public static RaycastHit[] RaycastAll(Ray ray, float maxDistance)
        {
            var hits = new List<RaycastHit>();
            foreach (Collider c in Object.FindObjectsOfType<Collider>())
            {
                if (!c.enabled || !c.gameObject.activeInHierarchy) continue;
                RaycastHit hit;
                bool found = c is BoxCollider box ? HitBox(box, ray, out hit) : c is MeshCollider mesh ? HitMesh(mesh, ray, out hit) : (hit = default(RaycastHit)).distance > 0;
                if (found && hit.distance <= maxDistance) hits.Add(hit);
            }
            return hits.ToArray();
        }

        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance = Mathf.Infinity)
        {
            hitInfo = default(RaycastHit);
            bool any = false;
            foreach (RaycastHit h in RaycastAll(ray, maxDistance))
                if (!any || h.distance < hitInfo.distance) { hitInfo = h; any = true; }
            return any;
        }

        // Slab test in the box's local space; the distance is measured back in world space.
        static bool HitBox(BoxCollider box, Ray ray, out RaycastHit hit)
        {
            hit = default(RaycastHit);
            Transform t = box.transform;
            Vector3 o = t.InverseTransformPoint(ray.origin) - box.center;
            Vector3 d = t.InverseTransformPoint(ray.origin + ray.direction) - box.center - o;
            Vector3 half = box.size * 0.5f;
            float near = float.NegativeInfinity, far = float.PositiveInfinity;
            for (int i = 0; i < 3; i++)
            {
                if (Mathf.Abs(d[i]) < 1e-8f)
                {
                    if (Mathf.Abs(o[i]) > half[i]) return false;
                    continue;
                }
                float a = (-half[i] - o[i]) / d[i], b = (half[i] - o[i]) / d[i];
                near = Mathf.Max(near, Mathf.Min(a, b));
                far = Mathf.Min(far, Mathf.Max(a, b));
            }
            // A ray starting inside the box hits at its origin here; Unity's ray casts miss
            // colliders they start inside.
            if (near > far || far < 0f) return false;
            Vector3 point = t.TransformPoint(o + d * Mathf.Max(near, 0f) + box.center);
            // The normal stays zero here; Unity gives the struck face's normal.
            hit = new RaycastHit { point = point, distance = Vector3.Distance(ray.origin, point), collider = box };
            return true;
        }

        // Möller–Trumbore on each triangle in world space; the nearest hit gives the UV by barycentric weights.
        static bool HitMesh(MeshCollider collider, Ray ray, out RaycastHit hit)
        {
            hit = default(RaycastHit);
            Mesh mesh = collider.sharedMesh;
            if (mesh == null) return false;
            Transform t = collider.transform;
            bool any = false;
            int[] tris = mesh.triangles;
            for (int i = 0; i + 2 < tris.Length; i += 3)
            {
                Vector3 a = t.TransformPoint(mesh.vertices[tris[i]]), b = t.TransformPoint(mesh.vertices[tris[i + 1]]), c = t.TransformPoint(mesh.vertices[tris[i + 2]]);
                Vector3 e1 = b - a, e2 = c - a, p = Vector3.Cross(ray.direction, e2);
                float det = Vector3.Dot(e1, p);
                // Back faces count here too; Unity skips them by default.
                if (Mathf.Abs(det) < 1e-8f) continue;
                Vector3 s = ray.origin - a;
                float u = Vector3.Dot(s, p) / det;
                if (u < 0f || u > 1f) continue;
                Vector3 q = Vector3.Cross(s, e1);
                float v = Vector3.Dot(ray.direction, q) / det, dist = Vector3.Dot(e2, q) / det;
                if (v < 0f || u + v > 1f || dist < 0f || any && dist >= hit.distance) continue;
                Vector2 uv = Vector2.zero;
                if (mesh.uv.Length == mesh.vertices.Length)
                    uv = mesh.uv[tris[i]] * (1f - u - v) + mesh.uv[tris[i + 1]] * u + mesh.uv[tris[i + 2]] * v;
                hit = new RaycastHit { point = ray.GetPoint(dist), distance = dist, normal = Vector3.Cross(e1, e2).normalized, collider = collider, textureCoord = uv, triangleIndex = i / 3 };
                any = true;
            }
            return any;
        }
    }
}
