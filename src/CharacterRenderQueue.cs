/*
 * Applies the render queue level to renderers under each registered transform instead of its own
 * transform.
 */
using UnityEngine;
using System.Collections.Generic;

public class CharacterRenderQueue : EffectRenderQueue
{
	List<Transform> renderTs = new List<Transform>();

	protected override void Set(int level)
	{
		foreach(var ts in renderTs){
			doSetRenderQueue(ts,level);
		}
	}

	public void ClearRender(){
		renderTs.Clear();
	}

	public void AddRender(Transform ts){
		renderTs.Add(ts);
	}
}
