using UnityEngine;
using DG.Tweening;

public class StoryEvent :MapEventBase {
	public string key;

	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Returns only a fragment that starts with a comma, so the caller appends it after the common
	/// event fields.
	/// </summary>
	public override string ToString ()
	{
		string ret = string.Empty; ;
		ret = ", key = \"" + key + "\"";
		return ret; 
	}
}
