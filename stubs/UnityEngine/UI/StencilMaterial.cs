// Stand-in for Unity's UnityEngine.UI.StencilMaterial: hands out a copy of the base material for a
// stencil setting; no stencil is rendered.
using UnityEngine.Rendering;

namespace UnityEngine.UI
{
    public static partial class StencilMaterial
    {
        public static Material Add(Material baseMat, int stencilID, StencilOp operation, CompareFunction compareFunction, ColorWriteMask colorWriteMask, int readMask, int writeMask)
        {
            return baseMat == null ? null : new Material(baseMat);
        }

        public static void Remove(Material customMat)
        {
        }
    }
}
