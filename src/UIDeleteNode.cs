using UnityEngine;

/// <summary>
/// Carries no data and runs no logic in Start or Update.
/// </summary>
public class UIDeleteNode : MonoBehaviour
{
	void Start ()
	{
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
}
