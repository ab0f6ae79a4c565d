using UnityEngine;

/// <summary>
/// Carries only an integer id.
/// </summary>
public class MapIdentity : MonoBehaviour {
	public int id;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
