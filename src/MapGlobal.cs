using UnityEngine;

/// <summary>
/// Holds the start tile; MapStage.GetGlobalData reads its id and needs it set.
/// </summary>
public class MapGlobal : MonoBehaviour {
	// 开始地块
	public MapPoint StartPoint;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
