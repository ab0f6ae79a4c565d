/*
 * Builds id lookup tables for a map's points, paths, events and animations when the object awakes.
 * Awake reads the children of four child containers named Points, Paths, Events and Animations, so
 * the getters work only after Awake has run.
 */
using UnityEngine;
using System.Collections.Generic;

public class MapInfo : MonoBehaviour {

	private Dictionary<int, MapPoint> points;
	private Dictionary<int, MapEventBase> events;
	private Dictionary<int, MapPath> paths;
	private Dictionary<int, MapAnimation> animations;
	void Start () {
	
	}

	public void Awake()
	{
		points = new Dictionary<int, MapPoint>();
		events = new Dictionary<int, MapEventBase>();
		paths = new Dictionary<int, MapPath>();
		animations = new Dictionary<int, MapAnimation>();
		// Each container must exist and every child must carry the matching component, because
		// both are dereferenced without a check.
		Transform trans = this.transform.Find("Points");

		for (int i = 0; i < trans.childCount; ++i)
		{
			MapPoint point = trans.GetChild(i).GetComponent<MapPoint>();	
			// Indexer assignment means a repeated id keeps the later child.
			points[point.id] = point;
		}

		trans = this.transform.Find("Paths");
		for (int i = 0; i < trans.childCount; ++i)
		{
			MapPath path = trans.GetChild(i).GetComponent<MapPath>();
			paths[path.id] = path;
		}

		trans = this.transform.Find("Events");
		for (int i = 0; i < trans.childCount; ++i)
		{

			MapEventBase evt = trans.GetChild (i).GetComponent<MapEventBase> ();
			events [evt.id] = evt;
		}

		trans = this.transform.Find("Animations");
		for (int i = 0; i < trans.childCount; ++i)
		{
			MapAnimation anim = trans.GetChild(i).GetComponent<MapAnimation>();
			animations[anim.id] = anim;
		}
	}

	/// <summary>
	/// An unknown id throws KeyNotFoundException from the dictionary indexer.
	/// </summary>
	public MapPoint GetMapPoint(int id)
	{
		return points[id];
	}

	public MapEventBase GetMapEventBase(int id)
	{
		return events[id];
	}

	public MapPath GetMapPath(int id)
	{
		return paths[id];
	}

	public MapAnimation GetMapAnimation(int id)
	{
		return animations[id];
	}
}
