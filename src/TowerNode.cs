/*
 * Reports its id through tiggerEvent whenever any collider enters its trigger, until Free clears
 * the callback.
 */
using UnityEngine;

public class TowerNode : MonoBehaviour
{
	public System.Action<int> tiggerEvent;
	public int id;

	void Start()
	{

	}

	void Update()
	{

	}

	void OnTriggerEnter(Collider other)
	{
        if (tiggerEvent != null)
        {
            tiggerEvent(id);
        }
	}

	public void Free()
	{
		tiggerEvent = null;
	}
}
