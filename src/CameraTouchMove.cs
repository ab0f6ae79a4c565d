/*
 * Turns a held primary mouse button or touch into per-frame drag deltas passed to onMove. A press
 * starts a drag unless raycastUI is set and the EventSystem hits something under the pointer, a
 * release ends it, and each frame in between reports how far the pointer moved since the previous
 * frame.
 */
using System;
using UnityEngine;

public class CameraTouchMove : MonoBehaviour
{
    /// <summary>
    /// Receives the screen-space delta; clear() drops every subscriber at once.
    /// </summary>
    public Action<Vector2> onMove;
    private Vector2 oldPosition;
    /// <summary>
    /// True only between a press that was not blocked and the next release.
    /// </summary>
    private bool touch;

    public bool raycastUI = true;

    void Start()
    {

    }

    void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            // A blocked press leaves touch false, so the whole drag is ignored until the next
            // press.
            if (raycastUI && UIRaycast())
            {
                return;
            }
            oldPosition = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
            touch = true;
        }
        else if (Input.GetMouseButtonUp(0))
        {
            touch = false;
        }
        else if (Input.GetMouseButton(0) && touch)
        {
            Vector2 newPosition = Input.mousePosition;
            float x = newPosition.x - oldPosition.x;
            float y = newPosition.y - oldPosition.y;
            // Storing the new position makes each delta relative to the last frame; e.g. the
            // pointer at x 100 then 130 reports x = 30.
            oldPosition = newPosition;

            if (onMove != null)
            {
                onMove(new Vector2(x,y));
            }
        }
    }

    private bool UIRaycast()
    {
        bool rs = false;
        // With no active EventSystem a press is never treated as blocked.
        if (UnityEngine.EventSystems.EventSystem.current != null && UnityEngine.EventSystems.EventSystem.current.isActiveAndEnabled)
        {
            UnityEngine.EventSystems.PointerEventData eventData = new UnityEngine.EventSystems.PointerEventData(UnityEngine.EventSystems.EventSystem.current);
            eventData.pressPosition = Input.mousePosition;
            eventData.position = Input.mousePosition;
            System.Collections.Generic.List<UnityEngine.EventSystems.RaycastResult> list = new System.Collections.Generic.List<UnityEngine.EventSystems.RaycastResult>();
            // A hit from any registered raycaster counts, whatever the hit object is.
            UnityEngine.EventSystems.EventSystem.current.RaycastAll(eventData, list);
            if (list.Count > 0)
            {
                rs = true;
            }
        }
        return rs;
    }

    public void clear()
    {
        onMove = null;
    }
}
