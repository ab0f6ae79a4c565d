// Stand-in for UnityEngine.Plane (Unity engine).
namespace UnityEngine
{
    public partial struct Plane
    {
        Vector3 m_Normal;
        float m_Distance;

        public Plane(Vector3 inNormal, Vector3 inPoint)
        {
            m_Normal = inNormal.normalized;
            m_Distance = -Vector3.Dot(m_Normal, inPoint);
        }

        /// <summary>
        /// Distance along the ray to the plane; false (and 0) when parallel, false with a negative distance when behind.
        /// </summary>
        public bool Raycast(Ray ray, out float enter)
        {
            float d = Vector3.Dot(ray.direction, m_Normal);
            float n = -Vector3.Dot(ray.origin, m_Normal) - m_Distance;
            if (Mathf.Approximately(d, 0f))
            {
                enter = 0f;
                return false;
            }
            enter = n / d;
            return enter > 0f;
        }
    }
}
