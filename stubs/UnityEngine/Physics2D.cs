// Stand-in for UnityEngine.Physics2D (Unity engine): ray casts against the enabled 2D colliders of active
// objects, by stepping along the ray; a zero direction tests the origin point alone.
using System.Collections.Generic;

namespace UnityEngine
{
    public static partial class Physics2D
    {
        public static RaycastHit2D[] RaycastAll(Vector2 origin, Vector2 direction, float distance = Mathf.Infinity)
        {
            var hits = new List<RaycastHit2D>();
            float length = direction == Vector2.zero ? 0f : Mathf.Min(distance, 10000f);
            Vector2 dir = direction.normalized;
            foreach (Collider2D c in Object.FindObjectsOfType<Collider2D>())
            {
                if (!c.isActiveAndEnabled) continue;
                for (float d = 0f; d <= length; d += length > 0f ? Mathf.Max(length / 1000f, 0.01f) : 1f)
                    if (c.OverlapPoint(origin + dir * d)) { hits.Add(new RaycastHit2D { collider = c, point = origin + dir * d, distance = d }); break; }
            }
            return hits.ToArray();
        }
    }
}
