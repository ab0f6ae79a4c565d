/*
 * A map event holding a MapPoint and its state, STOP by default, both printed by ToString.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class PointEvent : MapEventBase
{
	public MapPoint point;

	public MapPoint.PointState state = MapPoint.PointState.STOP;
	
	public override String ToString()
	{
		return "State: " + state + " Point: " + point;
	}
}
