using System;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// ScrollRect whose inertia after a drag lasts at most inertiaMaxTime seconds; when the movement
/// after the release stops, stopScrollCallback gets this object.
/// </summary>
public class ScrollRectMe : ScrollRect
{
    /// <summary>
    /// Longest inertia after a release, in seconds; 0 or less leaves it uncapped.
    /// </summary>
    public float inertiaMaxTime;

    public Action<GameObject> stopScrollCallback;

    /// <summary>
    /// True between the begin and the end of a drag.
    /// </summary>
    public bool isDraging;

    /// <summary>
    /// True from the begin of a drag until the movement after its release stops, so a release
    /// handler can leave the snap to stopScrollCallback.
    /// </summary>
    public bool isMouseDraging;

    private float releaseTime = -1;

    public override void OnBeginDrag(PointerEventData eventData)
    {
        base.OnBeginDrag(eventData);
        isDraging = true;
        isMouseDraging = true;
        releaseTime = -1;
    }

    public override void OnEndDrag(PointerEventData eventData)
    {
        base.OnEndDrag(eventData);
        isDraging = false;
        releaseTime = Time.unscaledTime;
    }

    protected override void LateUpdate()
    {
        if (releaseTime >= 0 && inertiaMaxTime > 0 && Time.unscaledTime - releaseTime >= inertiaMaxTime)
        {
            velocity = Vector2.zero;
        }
        base.LateUpdate();
        if (releaseTime >= 0 && velocity == Vector2.zero)
        {
            releaseTime = -1;
            isMouseDraging = false;
            if (stopScrollCallback != null)
            {
                stopScrollCallback(gameObject);
            }
        }
    }
}
