/*
 * Holds a change to one team stat and writes it as a fragment that starts with a comma, such as ",
 * teamDataType = TeamDataType.Atk, value = 5".
 */
using UnityEngine;

public class TeamEvent : MapEventBase
{
	public enum TeamDataType
	{
		Hp,
		Mp,
		Atk,
		Def
	}

	public TeamDataType type;
	public int value;

	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}

	public override string ToString ()
	{
		string ret = string.Empty;
		ret = ", teamDataType = TeamDataType." + type + ", value = " + value;
		return ret; 
	}
}
