/*
 * Defines a map point trigger: its firing mode, its linked event group, and the prefabs and
 * animations it shows. GetString writes it as a Lua-style table. It builds a prefab table from obj
 * and animName, then adds the trigger's settings and the nested event group text from
 * MapEventGroup.GetString.
 */
using UnityEngine;

public class MapTrigger : MonoBehaviour
{
	[HideInInspector]public int id;

	public bool active = true;

	public bool loop;
	
	[HideInInspector]public int actionTimes = 0;
	
	
	public enum TriggerType
	{
		Arrive,  // 到达地块
		ActionTime,  // 经过地块多少秒
		CallTrigger,  // 根据触发器ID激活
	}
	public TriggerType triggerWay;
	public MapEventGroup eventGroup;

	
	/// <summary>
	/// animName holds 20 slots, and GetString reads animName at each index of obj, so obj must not
	/// be longer than that.
	/// </summary>
	[HideInInspector] public string[] animName = new string[20];
	[HideInInspector] public Animator anim;
	[HideInInspector] public int[] indexCount = new int[20];
	[HideInInspector] public GameObject[] obj;
	[HideInInspector] public string[] triggerEdis = new string[]{"已触发", "未触发"};
	[HideInInspector] public int[] triggerEdia = new int[]{1,0};
	[HideInInspector] public bool isTrigger = false;
	[HideInInspector] public int isTriggerIn = 0;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public string GetString()
	{
		string ret = string.Empty;
		string functionInfo = string.Empty;
		string animationName  = string.Empty;
		// Null slots in obj are skipped but keep their numbers, so prefabs in slots 0 and 2 are
		// written as [1] and [3].
		for (int i = 0; i < obj.Length; ++i)
		{
			if (obj [i] != null)
			{
				if( animName[i] != null)
				{
					animationName = "AnimationName = \"" + animName[i] + "\",";
				}
				else
				{
					animationName = string.Empty;
				}
				// The prefab path is the object name plus ".prefab", so an object named Gate gives
				// "Gate.prefab".
				ret = obj [i].name + ".prefab";
				functionInfo += 
					SetEnd() + WriteTabs(14) + "[" + (i+1) + "] = {"+SetEnd() + WriteTabs(16)
						+"prefabName = \"" + obj [i].name+ "\"," + SetEnd() + WriteTabs(16) 
						+"prefabPaths = \"" + ret + "\"," + SetEnd() + WriteTabs(16) 
						+ animationName + SetEnd() + WriteTabs(14) + "},";
			}
		}

		string tirggerInfo = string.Empty;
		// Values are lowercased so the booleans read as Lua true and false.
		tirggerInfo += WriteTabs(10) + "id = " + id.ToString().ToLower() + "," + SetEnd();
		tirggerInfo += WriteTabs(10) + "active = " + active.ToString().ToLower() + "," + SetEnd();
		tirggerInfo += WriteTabs(10) + "loop = " + loop.ToString().ToLower() + "," + SetEnd();
		tirggerInfo += WriteTabs(10) + "actionTimes = " + actionTimes + "," + SetEnd();
		tirggerInfo += WriteTabs(10) + "triggerWay = TriggerWay." + triggerWay + "," + SetEnd();
		tirggerInfo += WriteTabs(10) + "prefab = {"   + SetEnd() + functionInfo + SetEnd() + WriteTabs(12) +"}," + SetEnd();
		// eventGroup must be assigned; it passes itself as the root of the recursive write.
		tirggerInfo += WriteTabs(10) + "eventGroup = {"   + SetEnd() + eventGroup.GetString (eventGroup) + SetEnd() + WriteTabs(14) +"}," + SetEnd();
		tirggerInfo += WriteTabs(10) + "isTrigger = " + isTrigger.ToString().ToLower() + "," + SetEnd();
		return tirggerInfo;
	}

	string WriteTabs(int n)
	{
		string temp = string.Empty;
		for( int i = 0 ; i < n ; ++i)
		{
			temp += "\t";
		}
		return temp;
	}

	string SetEnd()
	{
		string ret = string.Empty;
		ret += "\r\n";
		return ret;
	}
}
