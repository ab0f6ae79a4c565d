/*
 * Builds Lua-style table text for a map, describing its events and its global settings from the
 * fields set on this component. getEventInfoToString turns one event into a one-entry dictionary:
 * the key is the "[id] = {" opener and the value is the event body. GetGlobalData produces a
 * single globalData line. Both use SetEnd for CRLF line breaks and WriteSpace for tab indentation.
 */
using UnityEngine;
using System.Collections.Generic;
public class MapStage : MonoBehaviour {

	public MapGlobal map_global;
	public bool isNight;
	public GameObject gamePlayer;
	
	public int scaleVale = 1;
	
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	// 事件
	public Dictionary<object, object> getEventInfoToString(MapEventBase pairEventValue)
	{
		Dictionary<object, object> ret = new Dictionary<object, object>();
		
		string EventInfoString = string.Empty;
		string EventItemInfoString = string.Empty;
		string prefabPath = string.Empty;
		string animname = string.Empty;
		// animNames must be at least as long as obj. Null objects are skipped but keep their
		// 1-based slot, so if obj[1] is null only entries [1] and [3] are written.
		for (int i = 0; i < pairEventValue.obj.Length; ++i)
		{
			if (pairEventValue.obj [i] != null)
			{
				if( pairEventValue.animNames [i] != null)
				{
					animname = "AnimationName = \"" + pairEventValue.animNames [i] + "\",";
				}
				else
				{
					// Clears the value so one item's animation line does not carry over to the
					// next item.
					animname = string.Empty;
				}

				prefabPath = pairEventValue.obj [i].name + ".prefab";
				EventItemInfoString += 
					SetEnd() + WriteSpace(9) + "[" + (i+1) + "] = {"+SetEnd() + WriteSpace(11)
							+"prefabName = \"" + pairEventValue.obj [i].name+ "\"," + SetEnd() + WriteSpace(11) 
							+"prefabPaths = \"" + prefabPath + "\"," + SetEnd() + WriteSpace(11) 
							+ animname + SetEnd() + WriteSpace(9) + "},";
			}
		}
		EventInfoString += "eventType = EventType." + pairEventValue.event_type + ", delayTime = "+pairEventValue.delayTime;
		// Only SaveBase events add saveArgs; the cast relies on event_type matching the real
		// subtype.
		if(pairEventValue.event_type == MapEventBase.EventType.SaveBase){
			SaveBaseEvent se = (SaveBaseEvent)pairEventValue;
			EventInfoString+= ",saveArgs = "+se.GetString();
		}
		// The subclass ToString appends its own fields, each starting with a comma.
		EventInfoString+= pairEventValue.ToString () + ",";
		EventInfoString += SetEnd() + WriteSpace(6) + "prefab = {" + EventItemInfoString  + SetEnd()+ WriteSpace(8) + "}," + SetEnd() + WriteSpace(5) + "},";
		// The key opens the entry's brace, and the closing "}," at the end of the value closes it.
		ret.Add(SetEnd() + WriteSpace(4) + "[" + pairEventValue.id + "] = { ", EventInfoString );
		
		return ret;
	}
	
	/// <summary>
	/// map_global and its StartPoint must be set. With no player, playerPath is written nil.
	/// </summary>
	public string GetGlobalData()
	{
	
		string playerpath = "nil";

		if (gamePlayer != null) 
		{
			playerpath = "\"Prefabs/Character/" + gamePlayer.name + ".prefab\"";
		}
		// ToLower gives Lua's true/false. With isNight true, scaleVale 1 and no player, this
		// writes "IsNight = true,scaleVale = 1,playerPath = nil".
		return SetEnd() + WriteSpace(2) + "globalData = {startPoint = " + map_global.StartPoint.id + "," + "IsNight = " + isNight.ToString().ToLower() + ",scaleVale = " + scaleVale + ",playerPath = " + playerpath + "},"+ SetEnd();
	}
	
	string SetEnd()
	{
		string ret = string.Empty;
		ret += "\r\n";
		return ret;
	}
	
	string WriteSpace(int index)
	{
		string ret = string.Empty;
		// WriteSpace(3) yields three tabs, and zero or a negative count yields an empty string.
		for (int i = 0; i < index; ++i)
		{
			ret += "\t";
		}
		return ret; 
	}
}
