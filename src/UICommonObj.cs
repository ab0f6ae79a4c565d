using UnityEngine;

/// <summary>
/// Holds one GameObject reference for other scripts to read.
/// </summary>
public class UICommonObj : MonoBehaviour
{
	public GameObject Obj;

	void Start ()
	{
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
}
