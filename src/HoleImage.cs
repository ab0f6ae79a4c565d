using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.Rendering;
using UnityEngine.UI;

/// <summary>
/// Image区域挖洞
/// </summary>
public class HoleImage : Image
{
    public override Material GetModifiedMaterial(Material baseMaterial)
    {
        base.GetModifiedMaterial(baseMaterial);
        var m = baseMaterial;
        if (m_ShouldRecalculateStencil)
        {
            var rootCanvas = MaskUtilities.FindRootSortOverrideCanvas(transform);
            m_StencilValue = maskable ? MaskUtilities.GetStencilDepth(transform, rootCanvas) : 0;
            m_ShouldRecalculateStencil = false;
        }

        // if we have a enclosing mask then use the material for the mask itself.
        // Set the write mask to 0 to avoid writing its own stencil buffer and use
        // stencil test to prevent rendering children outside of the mask's area
        Mask mask = GetComponent<Mask>();
        // At depth 0, or with an active Mask on this object, baseMaterial is returned unchanged.
        if (m_StencilValue > 0)
        {
            // Uses a NotEqual stencil test over every bit up to this depth, with write mask 0. The
            // image draws only where the enclosing masks did not mark, and the stencil is left
            // untouched. Depth 2 gives a reference and read mask of 3.
            if (mask == null || !mask.IsActive())
            {
                //冲正
                var maskMat = StencilMaterial.Add(m, (1 << m_StencilValue) - 1, StencilOp.Keep, CompareFunction.NotEqual, ColorWriteMask.All, (1 << m_StencilValue) - 1, 0);
                // The old material is released before it is replaced, so StencilMaterial's
                // reference counts stay balanced.
                StencilMaterial.Remove(m_MaskMaterial);
                m_MaskMaterial = maskMat;
                m = m_MaskMaterial;
             }
        }

        return m;
    }
}
