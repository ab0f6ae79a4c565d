using UnityEngine;
using DG.Tweening;

/// <summary>
/// 传送事件
/// </summary>
public class TranslateEvent :MapEventBase 
{
	[HideInInspector]
	public MapPoint destPoint;
	[HideInInspector]
	public MapPoint sourcePoint;
	// Use this for initialization
	void Start () 
	{
	}
	
	// Update is called once per frame
	void Update () 
	{
	}

	/// <summary>
	/// Writes nil when no destination is set, so an unlinked teleport still exports as valid table
	/// text.
	/// </summary>
	public override string ToString ()
	{
		string ret = string.Empty;
		if (destPoint == null)
		{
			ret = ", destPointID = nil";
		}
		else
		{

			ret = ", destPointID = " + destPoint.id;
		}
		return ret;
	}
}
