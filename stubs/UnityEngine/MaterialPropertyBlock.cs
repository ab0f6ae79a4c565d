// Stand-in for UnityEngine.MaterialPropertyBlock (Unity engine): shader values one renderer keeps over its
// shared material; nothing is drawn.
using System.Collections.Generic;

namespace UnityEngine
{
    public class MaterialPropertyBlock
    {
        internal Dictionary<string, float> floats = new Dictionary<string, float>();

        public void SetInt(string name, int value) => floats[name] = value;
        public int GetInt(string name) => floats.TryGetValue(name, out var v) ? (int)v : 0;
    }

    public partial class Renderer
    {
        Dictionary<string, float> m_Block = new Dictionary<string, float>();

        public void GetPropertyBlock(MaterialPropertyBlock properties) => properties.floats = new Dictionary<string, float>(m_Block);
        public void SetPropertyBlock(MaterialPropertyBlock properties) => m_Block = new Dictionary<string, float>(properties.floats);
    }
}
