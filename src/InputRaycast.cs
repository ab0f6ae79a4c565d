/*
 * On a left press (mouse button 0, which Unity also raises for the first touch), raycasts against
 * UI through the EventSystem, against 3D colliders through `UIManager.sceneCamera`, or both,
 * depending on `mode`. The first object hit is stored and reported through `onRaycast`. On
 * release, if the pointer moved less than `threshold` pixels since the press, `onClick` receives
 * the stored object. The stored hit is cleared on every release. In All mode, the collider raycast
 * runs only when the UI raycast found nothing. `SetCheckStatus(true)` suspends all processing, and
 * `clear`/`OnClear` drop both callbacks.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using System.Collections.Generic;

// 射线检测组件
public class InputRaycast : MonoBehaviour, IClear
{
    public enum Mode
    {
        OnlyUI = 0,
        OnlyObject = 1,
        All = 2
    }

    public System.Action<GameObject> onRaycast;
    public System.Action<GameObject> onClick;

    public Mode mode = Mode.All;
    /// <summary>
    /// Largest press-to-release movement, in screen pixels, that still counts as a click; it is
    /// compared squared against the drag.
    /// </summary>
    public int threshold = 5;

    private RectTransform rectTranform;
    private Vector2 pointDownPos;
    private GameObject raycastObj;
    /// <summary>
    /// When true, Update returns at once, so neither presses nor releases are handled.
    /// </summary>
    private bool updateCheck = false;

    void Start()
    {
        rectTranform = gameObject.GetComponent<RectTransform>();
    }

    public void SetCheckStatus(bool status)
    {
        updateCheck = status;
    }

    // 获取触摸或鼠标点击位置
    Vector2 GetTouchPosition()
    {
        // Only the first touch is ever returned, because the loop returns on its first pass. If
        // touch is supported but no finger is down, the method falls back to the RectTransform's
        // anchored position, or else the transform's world position.
        if (Input.touchSupported)
        {
            for (int i = 0; i < Input.touchCount; i++)
            {
                return Input.GetTouch(i).position;
            }
        }
        else
        {
            return Input.mousePosition;
        }
        if (rectTranform)
        {
            return rectTranform.anchoredPosition;
        }
        return transform.position;
    }

    void Update()
    {
        if (updateCheck)
        {
            return;
        }

        if (Input.GetMouseButtonDown(0))
        {
            // Only the click-distance test uses this position; both raycasts read
            // `Input.mousePosition` directly.
            pointDownPos = GetTouchPosition();
            if (mode == Mode.OnlyUI)
            {
                UIRaycast();
            }
            else if (mode == Mode.OnlyObject)
            {
                ObjectRaycast();
            }
            else
            {
                // A UI hit takes priority and prevents the scene raycast from running.
                if (!UIRaycast())
                {
                    ObjectRaycast();
                }
            }
        }
        if (Input.GetMouseButtonUp(0))
        {
            // Example with `threshold` 5: press at (100,100) and release at (103,104) gives
            // 9+16=25, which is not below 25, so no click fires.
            var dragSqr = (pointDownPos - GetTouchPosition()).sqrMagnitude;
            if (dragSqr < (threshold * threshold))
            {
                if (onClick != null && raycastObj != null)
                {
                    UnityEngine.Profiling.Profiler.BeginSample("onClick " + raycastObj.name);
                    onClick.Invoke(raycastObj);
                    UnityEngine.Profiling.Profiler.EndSample();
                }
            }
            // Cleared on every release, so a later release with no new hit cannot replay an old
            // object.
            raycastObj = null;
        }
    }

    public void clear()
    {
        onRaycast = null;
        onClick = null;
    }

    // ui射线检测
    bool UIRaycast()
    {
        UnityEngine.Profiling.Profiler.BeginSample("UIRaycast");
        bool ret = false;
        if (EventSystem.current && EventSystem.current.isActiveAndEnabled)
        {
            PointerEventData pointerData = new PointerEventData(EventSystem.current);
            pointerData.pressPosition = Input.mousePosition;
            pointerData.position = Input.mousePosition;
            List<RaycastResult> results = new List<RaycastResult>();
            EventSystem.current.RaycastAll(pointerData, results);
            if (results.Count > 0)
            {
                ret = true;
                // Takes the first entry of RaycastAll's sorted results.
                raycastObj = results[0].gameObject;
                if (onRaycast != null)
                {
                    onRaycast.Invoke(raycastObj);
                }
            }
        }
        UnityEngine.Profiling.Profiler.EndSample();
        return ret;
    }

    // 物体射线检测
    void ObjectRaycast()
    {
        UnityEngine.Profiling.Profiler.BeginSample("ObjectRaycast");
        var pos = Input.mousePosition;
        var cam = UIManager.sceneCamera;
        // With no scene camera, nothing is hit and `raycastObj` stays as it was.
        if (cam)
        {
            Ray ray = UIManager.sceneCamera.ScreenPointToRay(pos);
            RaycastHit hitInfo;
            // Uses unlimited distance and the default layer mask.
            bool ret = Physics.Raycast(ray, out hitInfo);
            if (ret)
            {
                if (hitInfo.transform)
                {
                    raycastObj = hitInfo.transform.gameObject;
                    if (onRaycast != null)
                    {
                        onRaycast.Invoke(raycastObj);
                    }
                }
            }
        }
        UnityEngine.Profiling.Profiler.EndSample();
    }

    /// <summary>
    /// The GameObject argument is ignored; only the callbacks are dropped.
    /// </summary>
    public void OnClear(GameObject obj)
    {
        clear();
    }
}
