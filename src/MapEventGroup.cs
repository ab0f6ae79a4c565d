/*
 * Holds one node of a map event tree and writes it out as the body of a Lua-style table. A node is
 * a single event, a condition check, or a list of child nodes for Sequence and Random. For the
 * list types, GetString calls itself on each child, so every nested node becomes its own braced
 * entry inside events.
 */
using UnityEngine;

public class MapEventGroup : MonoBehaviour {

	public enum GroupType
	{
		SingleEvent,//单事件
		Sequence,//事件序列
		Random,//随机事件
		Condition,//条件判断事件
	}

	[HideInInspector]
	public GroupType group_type;
	[HideInInspector]
	public MapEventBase mapEvent;
	[HideInInspector]
	public GameObject eventObj;
	[HideInInspector]
	public EventConds[] condsID;
	[HideInInspector]
	public MapEventGroup[] eventList = new MapEventGroup[0];

	[HideInInspector]
	public float weight = 10.0f;
	// FoldOut
	[HideInInspector]
	public bool bFoldOut = true;

	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}


	public string GetString(MapEventGroup group)
	{
		bool isComma = false;
		string groupString = string.Empty;
		string luaString = string.Empty;
		string tempString = string.Empty;
		if (group.condsID != null)
		{
			for (int i = 0; i < group.condsID.Length; ++i)
			{
				// Every id gets a trailing comma, so ids 3 and 5 become "3,5," and an empty or
				// null array gives "{}".
				tempString += group.condsID[i].id + ",";
			}
		}
		
		groupString += WriteSpace (14) + "groupType = GroupType." + group.group_type + "," + SetEnd() +
			WriteSpace (14) + "weight = " + group.weight + "," + SetEnd();
		
		if (group.group_type == GroupType.Condition)
		{
			groupString += WriteSpace (14) + "condition = {" + tempString + "}," + SetEnd();
			// Without an event, the entry ends after its type, weight and condition lines and has
			// no events field.
			if(group.mapEvent == null)
			{
				return groupString;
			}
			groupString +=  WriteSpace (14) + "events = {"+ group.mapEvent.id + " },"+ SetEnd();
		}
		else if (group.group_type == GroupType.SingleEvent)
		{
			if (group.mapEvent == null)
			{
				return groupString;
			}
			groupString += WriteSpace (14) + "events = {"+ group.mapEvent.id + " },"+ SetEnd();
			
		}
		else
		{
			// Children are indented at the same 14 tabs as this level rather than one level
			// deeper.
			for (int i = 0; i < group.eventList.Length; ++i)
			{
				luaString +=  WriteSpace (14) + "{" + SetEnd()
					 + GetString(group.eventList[i]) +  WriteSpace (14) + "}," + SetEnd();
			}
			
			groupString +=WriteSpace (14) + "events = {" + SetEnd() + luaString + WriteSpace (16) + "}," + SetEnd();
		}
		
		
		return groupString;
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
