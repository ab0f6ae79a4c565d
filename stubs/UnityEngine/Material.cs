// Stand-in for UnityEngine.Material (Unity engine): the colour properties set on it ("_Color" from the start); no shader.
using System.Collections.Generic;

namespace UnityEngine
{
    public partial class Material : Object
    {
        Dictionary<string, Color> m_Colors = new Dictionary<string, Color> { { "_Color", Color.white } };

        public Material() { }
        public Material(Material source)
        {
            m_Colors = new Dictionary<string, Color>(source.m_Colors);
            m_Floats = new Dictionary<string, float>(source.m_Floats);
            CopyTextures(source);
            name = source.name;
        }

        public Color color { get => GetColor("_Color"); set => SetColor("_Color", value); }
        /// <summary>
        /// Unity asks the shader; this stub answers true only for names holding a stored colour,
        /// float or texture.
        /// </summary>
        public bool HasProperty(string name) => m_Colors.ContainsKey(name) || m_Floats.ContainsKey(name) || m_Textures.ContainsKey(name);
        public Color GetColor(string name) => m_Colors.TryGetValue(name, out var c) ? c : default;
        public void SetColor(string name, Color value) => m_Colors[name] = value;
    }
}
