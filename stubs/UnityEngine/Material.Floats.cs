// Stand-in for UnityEngine.Material (Unity engine), part 2: float properties. A copy made by Instantiate
// gets its own values at its first write.
using System.Collections.Generic;

namespace UnityEngine
{
    public partial class Material
    {
        Dictionary<string, float> m_Floats = new Dictionary<string, float>();
        Material m_FloatsOwner;

        public float GetFloat(string name) => m_Floats.TryGetValue(name, out var v) ? v : 0f;

        public void SetFloat(string name, float value)
        {
            if (!ReferenceEquals(m_FloatsOwner, this))
            {
                m_Floats = new Dictionary<string, float>(m_Floats);
                m_FloatsOwner = this;
            }
            m_Floats[name] = value;
        }
    }
}
