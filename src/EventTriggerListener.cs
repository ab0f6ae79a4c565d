/*
 * Forwards each EventSystem event that EventTrigger receives to an optional Action, passing this
 * GameObject along with the event data; Get attaches the component on demand. OnPointerDown stores
 * the press time and position in static fields, and OnPointerUp compares against them to decide
 * onSingleClick before onUp runs. A click plays the UIAudio click sound only when onClick is set.
 */
using UnityEngine;
using System;
using UnityEngine.EventSystems;
using UnityEngine.UI;
/// <summary>
/// 触发监听
/// </summary>
public class EventTriggerListener : EventTrigger
{
    public Action<GameObject, PointerEventData> onClick;

    public Action<GameObject, BaseEventData> onCancel;

    public Action<GameObject, PointerEventData> onSingleClick;

    public Action<GameObject, PointerEventData> onDown;

    public Action<GameObject, PointerEventData> onEnter;

    public Action<GameObject, PointerEventData> onBeginDrag;

    public Action<GameObject, PointerEventData> onDrag;

    public Action<GameObject, PointerEventData> onEndDrag;

    public Action<GameObject, PointerEventData> onDrop;

    public Action<GameObject, PointerEventData> onExit;

    public Action<GameObject, PointerEventData> onUp;

    public Action<GameObject, BaseEventData> onSelect;

    public Action<GameObject, BaseEventData> onUpdateSelect;

    /// <summary>
    /// Static, so changing it affects every listener.
    /// </summary>
    public static float SingleClickTime = 0.2f;//判定单击的时间阈值
    public static float SingleClickDelta = 5f;//判定单击的移动阈值

    /// <summary>
    /// Shared by all listeners: the latest press anywhere overwrites these values, and a release on
    /// any listener compares against them.
    /// </summary>
    public static float PointerDownTime = 0;//按下的时间
    public static Vector2 PointerDownPos = new Vector2(0, 0);//按下的位置

    UIAudio audio;

    public void clear()
    {
        onClick = null;
        onCancel = null;
        onSingleClick = null;
        onDown = null;
        onEnter = null;
        onBeginDrag = null;
        onDrag = null;
        onEndDrag = null;
        onDrop = null;
        onExit = null;
        onUp = null;
        onSelect = null;
        onUpdateSelect = null;
    }

    public void Start()
    {
        audio = GetComponent<UIAudio>();
    }

    /// <summary>
    /// 获取监听
    /// </summary>
    public static EventTriggerListener Get(GameObject go)
    {
        EventTriggerListener listener = go.GetComponent<EventTriggerListener>();
        // Reuses an existing component, so repeated calls on one object return the same listener
        // and keep its callbacks.
        if (listener == null) listener = go.AddComponent<EventTriggerListener>();
        return listener;
    }

    public override void OnBeginDrag(PointerEventData eventData)
    {
        if (onBeginDrag != null) onBeginDrag(gameObject, eventData);
    }

    public override void OnDrag(PointerEventData eventData)
    {
        if (onDrag != null) onDrag(gameObject, eventData);
    }

    public override void OnEndDrag(PointerEventData eventData)
    {
        if (onEndDrag != null) onEndDrag(gameObject, eventData);
    }

    public override void OnDrop(PointerEventData eventData)
    {
        if (onDrop != null) onDrop(gameObject, eventData);
    }

    public override void OnPointerClick(PointerEventData eventData)
    {
        if (onClick != null)
        {
            // The sound plays only when an onClick handler exists.
            if (audio && audio.click)
            {
                AudioManager.Instance.PlayUIAudio(audio.click);
            }
            onClick(gameObject, eventData);
        }
    }

    public override void OnCancel(BaseEventData eventData)
    {
        if (onCancel != null) onCancel(gameObject, eventData);
    }

    public override void OnPointerDown(PointerEventData eventData)
    {
        PointerDownTime = Time.time;
        PointerDownPos = eventData.position;
        if (onDown != null) onDown(gameObject, eventData);
    }

    public override void OnPointerEnter(PointerEventData eventData)
    {
        if (onEnter != null) onEnter(gameObject, eventData);
    }

    public override void OnPointerExit(PointerEventData eventData)
    {
        if (onExit != null) onExit(gameObject, eventData);
    }

    public override void OnPointerUp(PointerEventData eventData)
    {
        #region 单击
        // Down at 1.00 s at (100,100), up at 1.15 s at (103,104): 0.15 <= 0.2 and the distance is
        // 5 <= 5, so it is a single click; an up at 1.25 s is not. onUp fires in both cases, after
        // this check.
        if (Time.time - PointerDownTime <= SingleClickTime && Vector2.Distance(eventData.position, PointerDownPos) <= 5f)
        {
            if (onSingleClick != null) onSingleClick(gameObject, eventData);
        }
        #endregion
        if (onUp != null) onUp(gameObject, eventData);
    }

    public override void OnSelect(BaseEventData eventData)
    {
        if (onSelect != null) onSelect(gameObject, eventData);
    }

    public override void OnUpdateSelected(BaseEventData eventData)
    {
        if (onUpdateSelect != null) onUpdateSelect(gameObject, eventData);
    }
    public static void ExecuteClick(GameObject go)
    {
        // Sends a click with fresh PointerEventData to go's pointer-click handlers; if go has this
        // listener, its OnPointerClick runs.
        ExecuteEvents.Execute(go, new PointerEventData(EventSystem.current), ExecuteEvents.pointerClickHandler);
    }
}
