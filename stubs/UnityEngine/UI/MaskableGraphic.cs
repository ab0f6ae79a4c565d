// Stand-in for Unity's UnityEngine.UI.MaskableGraphic: a Graphic that masks can clip.
namespace UnityEngine.UI
{
    public abstract partial class MaskableGraphic : Graphic
    {
        protected bool m_ShouldRecalculateStencil = true;
        protected Material m_MaskMaterial;
        protected int m_StencilValue;
        public bool maskable = true;

        public virtual Material GetModifiedMaterial(Material baseMaterial)
        {
            return baseMaterial;
        }
    }
}
