/*
 * Holds a map point's id, state and triggers and writes them out as Lua-style text. GetString
 * writes the state and a numbered triggers table built from the given list. GetKey writes one
 * numbered row for this point.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class MapPoint : MonoBehaviour {
	
	[HideInInspector]public int id;
	public enum PointState
	{		
		Enable,		// 可经过
		Disable,	// 不可通过
		Hide,
	}
	
	[HideInInspector]public PointState state;
	[HideInInspector]public MapTrigger[] Triggers = new MapTrigger[0];
	[HideInInspector]public Material[] materials = new Material[3];
	[HideInInspector]public bool bFoldOut = true;
	
	public string GetString(List<MapTrigger> triggerlist)
	{
		string ret = string.Empty;
		string Triggers_info = string.Empty;
		
		ret += "state = PointState." + state + " , " + SetEnd();
		
		// Entries are numbered from 1 in list order, so the numbering comes from the list passed
		// in, not from the Triggers field.
		for (int i = 0; i < triggerlist.Count; ++i)
		{
			MapTrigger TriggerInfo = triggerlist[i];
			
			Triggers_info += "[" + (i+1) + "] = {"+SetEnd() + 
				TriggerInfo.GetString() + SetEnd() + WriteSpace(11) + "}," ;
		}
		
		ret += WriteSpace (6) + "triggers = { " +  Triggers_info  +
			SetEnd()  + WriteSpace (6) + "}," + SetEnd() + WriteSpace (4) + "},";
		return ret;
	}
	
	public Dictionary<object, object> GetKey(SortedList<int, int> temp)
	{
		Dictionary<object, object> ret = new Dictionary<object, object>();

		string dir = string.Empty;
		string dir1 = string.Empty;

		foreach ( KeyValuePair<int, int> ks in temp )
		{
			dir = dir + "[" + ks.Key + "] = " + ks.Value + ",";
		}
		// The key is the row prefix and the value is its table. For id 7 and pairs {2:1, 5:0}, the
		// key is "[7] = " after a line break and six tabs, and the value is "{[2] = 1,[5] = 0,},".
		// SortedList gives the keys in rising order.
		ret.Add(SetEnd() + WriteSpace(6) + "[" + id + "] = ", "{" + dir + "}," + SetEnd());
		return ret;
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
		for (int i = 0; i < index; ++i)
		{
			ret += "\t";
		}
		return ret; 
	}
}
