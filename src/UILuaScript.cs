using UnityEngine;

public class UILuaScript : MonoBehaviour
{
	public string luaName;

	void Start ()
	{
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
}
