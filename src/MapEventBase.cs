/*
 * Shared Unity component base for map events: it holds an id, an EventType kind, a delay, an
 * animator, objects, and parallel animation name and index arrays.
 */
using System;
using UnityEngine;

[Serializable]
public class MapEventBase : MonoBehaviour
{
	public enum EventType
	{
		Null,
		Battle,
		Award,
		Point,
		Path,
		Trigger,
		Team,
		Anim,
		Translate,
		Pass,
		Story,
		Account,
		CallTrigger,
		SaveBase,
		Region
	}
	[HideInInspector]
	public int id;

	[HideInInspector]
	public EventType event_type;

	[HideInInspector]
	public float delayTime;

	[HideInInspector]
	public Animator anim;

	[HideInInspector]
	public GameObject[] obj;
	[HideInInspector]
	public string[] animNames = new string[20];
	[HideInInspector]
	public int[] index = new int[20];

	/// <summary>
	/// The base returns an empty string, and subclasses override it to append their own fields.
	/// </summary>
	public virtual string ToString()
	{
		return string.Empty;
	}

}
