// Stand-in for UnityEngine.Material (Unity engine): copying another material's properties, keeping this shader.
using System.Collections.Generic;

namespace UnityEngine
{
    public partial class Material
    {
        public void CopyPropertiesFromMaterial(Material mat)
        {
            Shader own = shader;
            m_Colors = new Dictionary<string, Color>(mat.m_Colors);
            m_Floats = new Dictionary<string, float>(mat.m_Floats);
            m_FloatsOwner = this;
            CopyTextures(mat);
            shader = own;
        }
    }
}
