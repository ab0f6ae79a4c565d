/*
 * Refers to a map point and one of its triggers, with active and loop flags, and writes them as a
 * Lua-style fragment that starts with a comma.
 */
using UnityEngine;
/// <summary>
/// 激活触发器
/// </summary>

public class TriggerEvent :MapEventBase
{
	[HideInInspector]
	public MapPoint point;
	[HideInInspector]
	public MapTrigger trigger;
	public bool setActive;
	public bool loop;
	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}

	public override string ToString ()
	{
		string tempPointID = string.Empty;
		// Unset references are written as nil and the booleans are lowercased. A point with id 4,
		// no trigger, loop false and active true gives ",pointID = 4,triggerID = nil,loop = false,
		// active = true".
		if (this.point == null)
		{
			tempPointID += ",pointID = nil ";
		}
		else
		{
			tempPointID = tempPointID + ",pointID = " + this.point.id;
		}
		if (this.trigger == null)
		{
			tempPointID += ",triggerID = nil";
		}
		else
		{
			tempPointID = tempPointID + ", triggerID = " + this.trigger.id;
		}
		tempPointID = tempPointID + ",loop = " + this.loop.ToString().ToLower();
		tempPointID = tempPointID + ", active = " + this.setActive.ToString().ToLower();
		return tempPointID;
	}
}
