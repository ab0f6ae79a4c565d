/*
 * A Graphic with an empty mesh whose dirty calls do nothing, so it draws nothing yet can still be
 * a raycast target over its rect.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class JustRaycast : Graphic
{
	public override void SetMaterialDirty()
	{
	}

	public override void SetVerticesDirty()
	{
	}

	/// <summary>
	/// Raises the fill callback.
	/// 保证点击事件的接收【点击屏幕时候，接收事件】【只要存在就能接受事件，与component没有关系，甚至可以不在脚本添加该组件】
	/// </summary>
	protected  override void OnFillVBO(List<UIVertex> vbo)
	{
		vbo.Clear();
	}
}
