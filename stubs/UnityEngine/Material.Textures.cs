// Stand-in for UnityEngine.Material (Unity engine), part 4: textures with their offset and scale, the shader and
// the render queue. A copy (new Material(source), or Instantiate) keeps the source's textures.
using System.Collections.Generic;

namespace UnityEngine
{
    public partial class Material
    {
        Dictionary<string, Texture> m_Textures = new Dictionary<string, Texture>();
        Dictionary<string, Vector2> m_Offsets = new Dictionary<string, Vector2>(), m_Scales = new Dictionary<string, Vector2>();
        Material m_TexturesOwner;

        public Material(Shader shader) { this.shader = shader; }

        public Shader shader { get; set; }
        public int renderQueue { get; set; } = -1;

        /// <summary>
        /// Unity takes the main texture's name from the shader's [MainTexture] property and uses
        /// "_MainTex" only by default; this stub has no shader properties, so it always uses
        /// "_MainTex" here and in the two lines below.
        /// </summary>
        public Texture mainTexture { get => GetTexture("_MainTex"); set => SetTexture("_MainTex", value); }
        public Vector2 mainTextureOffset { get => GetTextureOffset("_MainTex"); set => SetTextureOffset("_MainTex", value); }
        public Vector2 mainTextureScale { get => GetTextureScale("_MainTex"); set => SetTextureScale("_MainTex", value); }

        public Texture GetTexture(string name) => m_Textures.TryGetValue(name, out var t) ? t : null;
        public Vector2 GetTextureOffset(string name) => m_Offsets.TryGetValue(name, out var v) ? v : Vector2.zero;
        public Vector2 GetTextureScale(string name) => m_Scales.TryGetValue(name, out var v) ? v : Vector2.one;
        public void SetTexture(string name, Texture value) { OwnTextures(); m_Textures[name] = value; }
        public void SetTextureOffset(string name, Vector2 value) { OwnTextures(); m_Offsets[name] = value; }
        public void SetTextureScale(string name, Vector2 value) { OwnTextures(); m_Scales[name] = value; }

        void OwnTextures()
        {
            if (ReferenceEquals(m_TexturesOwner, this)) return;
            m_Textures = new Dictionary<string, Texture>(m_Textures);
            m_Offsets = new Dictionary<string, Vector2>(m_Offsets);
            m_Scales = new Dictionary<string, Vector2>(m_Scales);
            m_TexturesOwner = this;
        }

        void CopyTextures(Material source)
        {
            m_Textures = new Dictionary<string, Texture>(source.m_Textures);
            m_Offsets = new Dictionary<string, Vector2>(source.m_Offsets);
            m_Scales = new Dictionary<string, Vector2>(source.m_Scales);
            m_TexturesOwner = this;
            shader = source.shader;
            renderQueue = source.renderQueue;
        }
    }
}
