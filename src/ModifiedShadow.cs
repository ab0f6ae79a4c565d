/*
 * A Shadow base that turns the mesh into a triangle vertex list, hands it to ModifyVertices for
 * subclasses to edit, then rebuilds the mesh from that list.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class ModifiedShadow : Shadow
{
	public override void ModifyMesh(VertexHelper vh)
	{
		if (!this.IsActive())
			return;

		var verts = ListPool<UIVertex>.Get();
		vh.GetUIVertexStream(verts);
		ModifyVertices(verts);
		vh.Clear();
		vh.AddUIVertexTriangleStream(verts);
		// The pooled list is returned only after the mesh is rebuilt from it.
		ListPool<UIVertex>.Release(verts);
	}

	public virtual void ModifyVertices(List<UIVertex> verts)
	{
	}
}
