using UnityEngine;

/// <summary>
/// Carries a string ID; the field is hidden in the Inspector.
/// </summary>
public class UICommonID : MonoBehaviour
{
	[HideInInspector]
	public string ID;

	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
}
