/*
 * A map event that holds a MapPath with its type and state, by default horizontal with support,
 * and prints all three in ToString.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

/// <summary>
/// 路径事件
/// </summary>
public class PathEvent : MapEventBase
{
	public MapPath path;

	public MapPath.PathType type = MapPath.PathType.HORIZONTAL;

	public MapPath.PathState state = MapPath.PathState.HAS_SUPPORT;

	public override String ToString()
	{
		return "Type: " + type + " State: " + state + " Path: " + path;
	}
}
