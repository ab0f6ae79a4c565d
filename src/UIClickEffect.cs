/*
 * Shows a pooled click effect that follows the pointer while the left button or a single touch is
 * held. The prefab loads asynchronously, and nothing spawns before it arrives or while
 * bShowClickEffect, which all instances share, is off. On release the effect is queued in
 * freeList, and DestroyDelay, invoked after destroyDelay seconds, returns older entries to the
 * pool.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using System.Collections.Generic;
public class UIClickEffect : MonoBehaviour
{
	[HideInInspector]
	public GameObject effectGo;

	[HideInInspector]
	public string effectGoPath = "Origin/effect_UI_dianji.prefab";

	[HideInInspector]
	public float destroyDelay = 1.0f;
	private GameObject dragObj;
	private Vector3 dragPoint = Vector3.zero;
    private bool preUpdateClickable = false;

    private List<GameObject> freeList = new List<GameObject>();

    private bool pressed = false;

    public static bool bShowClickEffect = true;
    public static bool st_b_showEffect = true;
    void Start ()
	{
        ResManager.Instance.LoadAsync(effectGoPath, (go) => {
            effectGo = go as GameObject;
        });
    }

	void Update ()
	{
        if (effectGo == null || !bShowClickEffect)
        {
            dragObj = null;
            return;
        }

        if (Input.GetMouseButtonUp (0) || (Input.touchCount == 1 && Input.GetTouch (0).phase == TouchPhase.Ended))
        {
            if (dragObj != null)
            {
                Invoke("DestroyDelay", destroyDelay);
                freeList.Add(dragObj);
                dragObj = null;
            }
            pressed = false;
        }
		else if (Input.GetMouseButton (0) || (Input.touchCount == 1 && Input.GetTouch (0).phase == TouchPhase.Moved))
		{
            if (dragObj == null)
            {
                if (!pressed)
                {
                    // Spawns only at the start of a press, and only if an EventSystem existed and
                    // ClickLongPressListener.CanClick was true on the previous frame; pressed
                    // blocks a later spawn during the same hold.
                    if (preUpdateClickable)
                    {
                        dragObj = PoolManager.SpawnTemplate(effectGo, false);
                    }
                }
                pressed = true;
            }

			// A z of 4 places the effect four units in front of the UI camera.
			dragPoint = new Vector3 (Input.mousePosition.x, Input.mousePosition.y, 4);

			if (dragObj != null && UIManager.uiCamera != null) {
				dragPoint = UIManager.uiCamera.ScreenToWorldPoint (dragPoint);
				dragObj.transform.position = dragPoint;
			}

		}

        preUpdateClickable = EventSystem.current != null && ClickLongPressListener.CanClick;
    }

    private void DestroyDelay()
    {
        // Frees every entry except the newest, so with three queued it frees indexes 1 and 0 and
        // keeps 2 for a later call.
        if (freeList.Count > 1)
        {
            for (int i = freeList.Count - 2; i >= 0; i--)
            {
                PoolManager.Free(freeList[i]);
                freeList.RemoveAt(i);
            }
        }
    }
    public void SetClickEffectEnable(bool value)
    {
        bShowClickEffect = value;
    }
}
