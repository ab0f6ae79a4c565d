/*
 * Debug aid that copies the hierarchy path of a clicked UI element to the system clipboard. F5
 * toggles the mode; while it is on, each left-button release asks ClickObject for the element
 * under the pointer, builds its path and hands it to Copy.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;

public class GuideHelp : MonoBehaviour
{
	bool isCopy=false;
	private void Awake()
	{
		DontDestroyOnLoad(this);
	}
	// Use this for initialization
	void Start ()
	{
		
	}
	
	// Update is called once per frame
	void Update () {
		if (Input.GetKeyUp(KeyCode.F5))
		{
			isCopy = !isCopy;
		}
		if (isCopy&&Input.GetMouseButtonUp(0))
		{
			Transform t = ClickObject();
			if (t != null)
			{
				string copy = t.name;
				// Prepends each ancestor's name up to the root, so a Button under Panel under
				// Canvas yields "Canvas/Panel/Button".
				while (t.parent != null)
				{
					t = t.parent;
					copy = string.Format("{0}/{1}", t.name, copy);
				}
				Copy(copy);
			}
		}
	}
	public Transform ClickObject()
	{
		EventSystem mEventSystem = null;
		if (EventSystem.current == null)
		{
			mEventSystem = GameObject.Find("EventSystem").GetComponent<EventSystem>();
		}
		else
		{
			mEventSystem = EventSystem.current;
		}
		PointerEventData mPointerEventData = new PointerEventData(mEventSystem);
		mPointerEventData.position = new Vector2(Input.mousePosition.x, Input.mousePosition.y);

		List<RaycastResult> results = new List<RaycastResult>();

		// RaycastAll fills results in the event system's sorted order, so the loop returns the
		// frontmost hit that has a ClickLongPressListener, or null.
		mEventSystem.RaycastAll(mPointerEventData, results);
		if (results.Count > 0)
		{
			for (int i = 0; i < results.Count; i++)
			{
				ClickLongPressListener clpl = results[i].gameObject.GetComponent<ClickLongPressListener>();
				if (clpl)
				{
					return results[i].gameObject.transform;
				}
			}
		}
		return null;
	}
	void Copy(string format, params object[] args)
	{
		string r = string.Format(format, args);
		TextEditor e = new TextEditor();
		e.text = r;
		e.OnFocus();
		e.Copy();
	}
}
