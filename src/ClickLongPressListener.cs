/*
 * Turns raw pointer input into click, long-press, drag and four-way swipe callbacks for one UI
 * element. OnPointerDown from the event system records the press position, time and finger, and
 * claims the static multiTouch slot so only one listener follows a press at a time. Update then
 * polls Input each frame: it starts a drag once movement passes threshold, and fires a long press
 * after pressTime without a drag. On release it runs OnUp, which fires the up, long-press-click,
 * click and end-drag steps in that order. The static clicked flag is set after an onClick and
 * suppresses clicks on every listener until ClickUpdate clears it.
 */
using UnityEngine;
using System;
using UnityEngine.EventSystems;

public class ClickLongPressListener : MonoBehaviour, IPointerDownHandler, IClear
{
    /// <summary>
    /// Screen pixels, compared squared: 20 means a sqrMagnitude of at least 400 counts as moved.
    /// </summary>
    public int threshold = 20;//偏移上限

    /// <summary>
    /// Seconds measured against Time.time from the press.
    /// </summary>
    public float pressTime = 0.2f;//长按时间

    public Action<Vector2> onClick;

    public Action<Vector2> onLongpress;

    public Action<Vector2> onUp;

    public Action<Vector2> onDown;

    public Action<Vector2> onPressDrag;

    public Action<Vector2> onBeginDrag;

    public Action<Vector2> onDrag;

    public Action<Vector2> onEndDrag;

    public Action<Vector2> onLongPressClick;

    public Action<Gesture, Vector2, float> onBeginGesture;

    public Action<Gesture, Vector2, float> onGesture;

    public Action<Vector2> onGuideFinish;

    public Action<Vector2> onGuideTrigger;

    /// <summary>
    /// When true, OnPointerClick still fires after a drag or long press, provided the release lies
    /// inside the rect.
    /// </summary>
    public bool isBtn;

    bool isPointDown = false;

    bool isGestured = false;

    Gesture gesture = Gesture.None;

    bool isDraged = false;

    bool isLongPressed = false;

    Vector2 pointDownPos;

    float pointDownTime;

    /// <summary>
    /// Used for the click containment test; it is assigned in Start.
    /// </summary>
    RectTransform rectTranform;

    PointerEventData pointerData;

    UIEffectShow[] effectArray;

    private bool _interactable = true;
    /// <summary>
    /// The setter also pushes the state to every UIEffectShow through SetShow; while false, clicks
    /// and the down/up effects return early.
    /// </summary>
    public bool interactable
    {
        get
        {
            return _interactable;
        }
        set
        {
            _interactable = value;
            SetShow(value);
        }
    }
    public enum Gesture
    {
        None,
        LeftUp,
        RightUp,
        LeftDown,
        RightDown
    }

    private float degree;
    private int fingerId;
    /// <summary>
    /// Instance ID of the listener holding the current press, or 0 when none; it is static, so it
    /// is shared by all listeners, and init on any listener resets it.
    /// </summary>
    private static int multiTouch = 0;

    UIAudio audio;

    void Start()
    {
        rectTranform = gameObject.GetComponent<RectTransform>();
        GetEA();
        audio = GetComponent<UIAudio>();
    }

    /// <summary>
    /// Resets per-press state on both enable and disable, so a listener switched off mid-press
    /// fires nothing on the later release.
    /// </summary>
    void init()
    {
        isPointDown = false;
        isGestured = false;
        gesture = Gesture.None;
        isDraged = false;
        isLongPressed = false;
        fingerId = -1;
        multiTouch = 0;
    }

    private void OnDisable()
    {
        init();
    }

    private void OnEnable()
    {
        init();
    }

    /// <summary>
    /// Static, so one onClick blocks clicks on every listener until ClickUpdate runs.
    /// </summary>
    static int clicked = 0;//避免穿透点击，同时点击屏幕内的多个按钮，点击一个响应一个
    public static bool CanClick
    {
        get
        {
            return clicked == 0;
        }
    }

    public static void BlockClick()
    {
        clicked = 1;
    }

    //外部调用,决定公用一个点击响应
    public static void ClickUpdate()
    {
        // This is the only place clicked is cleared, so callers must invoke it for clicks to work
        // again after an onClick.
        if (clicked > 0)
        {
            clicked = 0;
        }
    }

    void GetEA()
    {
        // Caches once; SetShow calls this too, so setting interactable before Start still reaches
        // the effects.
        if (effectArray == null)
        {
            effectArray = GetComponents<UIEffectShow>();
        }
    }

    void Update()
    {
        if (isPointDown)
        {
            if (IsTouchUp())
            {
                OnUp();
            }
            else
            {
                // With threshold 20, a move of 15 px on x and 15 px on y gives 450, which is at
                // least 400, so the drag starts.
                if (!isDraged && (pointDownPos - GetTouchPosition()).sqrMagnitude >= threshold * threshold)
                {
                    OnStartDrag();
                }

                else if (isDraged)
                {
                    OnDrag();
                }

                // A long press needs no drag so far; once isDraged is set, no long press can
                // follow in this press.
                if (!isDraged && !isLongPressed && Time.time - pointDownTime > pressTime)
                {
                    OnLongPress();
                }
                else if (isLongPressed)
                {
                    //长按后拖动
                    if ((pointDownPos - GetTouchPosition()).sqrMagnitude >= threshold * threshold)
                    {
                        // After a long press, every frame outside the threshold fires onPressDrag
                        // without setting isDraged.
                        OnLongPressDrag();
                    }
                }
            }
        }
    }

    /// <summary>
    /// On touch devices this reports a release only when the tracked finger is listed in the Ended
    /// or Canceled phase; with fingerId -1, or with that finger gone from the list, it returns
    /// false. With a mouse it is true on the frame button 0 is released.
    /// </summary>
    private bool IsTouchUp()
    {
        if (Input.touchSupported)
        {
            if (fingerId >= 0)
            {
                for (int i = 0; i < Input.touchCount; ++i)
                {
                    Touch touch = Input.GetTouch(i);
                    if (fingerId == touch.fingerId)
                    {
                        return (touch.phase == TouchPhase.Canceled) || (touch.phase == TouchPhase.Ended);
                    }
                }
            }
        }
        else
        {
            return Input.GetMouseButtonUp(0);
        }

        return false;
    }

    /// <summary>
    /// With no tracked finger, this adopts the first active touch and stores its fingerId.
    /// OnPointerDown tracks the pressing finger first, so only a press without one is adopted.
    /// </summary>
    private Vector2 GetTouchPosition()
    {
        if (Input.touchSupported)
        {
            if (fingerId >= 0)
            {
                for (int i = 0; i < Input.touchCount; ++i)
                {
                    Touch touch = Input.GetTouch(i);
                    if (fingerId == touch.fingerId)
                    {
                        return touch.position;
                    }
                }
            }

            for (int i = 0; i < Input.touchCount; ++i)
            {
                Touch touch = Input.GetTouch(i);
                if (touch.phase != TouchPhase.Canceled && touch.phase != TouchPhase.Ended)
                {
                    fingerId = touch.fingerId;
                    return touch.position;
                }
            }
        }
        else
        {
            return Input.mousePosition;
        }

        // Fallback when no live touch exists: the screen point of this object's position through
        // UIManager.uiCamera.
        return RectTransformUtility.WorldToScreenPoint(UIManager.uiCamera, this.transform.position);
    }

    public void SetPressTime(float t)
    {
        pressTime = t;
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        // A press on another listener that already holds multiTouch is ignored until that
        // listener's OnUp clears the slot.
        if (multiTouch != 0 && multiTouch != GetInstanceID())
        {
            return;
        }

        multiTouch = GetInstanceID();
        // Set before GetTouchPosition so that the recorded press position reads the pressing
        // finger.
        fingerId = eventData.pointerId;
        
        isPointDown = true;
        isGestured = false;
        gesture = Gesture.None;
        pointDownPos = GetTouchPosition();
        pointDownTime = Time.time;
        pointerData = eventData;//相关信息隐藏在此
        isDraged = false;
        isLongPressed = false;
        degree = 0;
        OnDown();
        OnDownEffect();
    }

    void OnPointerClick()
    {
        if (!interactable)
            return;
        if (clicked != 0)
        {
            return;
        }

        // With isBtn false, a press that dragged past threshold or reached pressTime gives no
        // click.
        if (isBtn || (!isDraged && !isLongPressed))
        {
            Vector2 vec = GetTouchPosition();
            // Releasing outside the rect cancels the click.
            bool contain = RectTransformUtility.RectangleContainsScreenPoint(rectTranform, vec, UIManager.uiCamera);
            if (contain)
            {
                if (audio && audio.click)
                {
                    AudioManager.Instance.PlayUIAudio(audio.click);
                }
                // The guide callbacks are one-shot: each is cleared after its single call, while
                // onClick stays.
                if (onGuideFinish != null)
                {
                    onGuideFinish(GetTouchPosition());
                    onGuideFinish = null;
                }

                if (onClick != null)
                {
                    onClick(GetTouchPosition());
                    // The block is set only when onClick exists, so guide callbacks alone do not
                    // block other listeners.
                    BlockClick();
                }

                if (onGuideTrigger != null)
                {
                    onGuideTrigger(GetTouchPosition());
                    onGuideTrigger = null;
                }
            }
        }

    }

    void OnLongPressClick()
    {
        if (isLongPressed)
        {
            // Fires only when the finger ends within threshold of the press point after a long
            // press.
            if ((pointDownPos - GetTouchPosition()).sqrMagnitude < threshold * threshold)
            {
                if (onLongPressClick != null)
                {
                    onLongPressClick(GetTouchPosition());
                }
            }
        }
    }

    void OnStartDrag()
    {
        if (onBeginDrag != null)
        {
            onBeginDrag(GetTouchPosition());
        }

        isDraged = true;
    }

    void OnDrag()
    {
        if (onDrag != null)
        {
            onDrag(GetTouchPosition());
        }

        if (!isGestured)
        {
            Vector2 nowPos = GetTouchPosition();
            var deltax = Mathf.Abs(nowPos.x - pointDownPos.x);
            var deltay = Mathf.Abs(nowPos.y - pointDownPos.y);
            // The gesture is chosen once per press, when the displacement passes 50 px on either
            // axis; later frames send onGesture with that same gesture and degree.
            if (deltax > 50f || deltay > 50f)
            {
                isGestured = true;
                // On a tie, equal x counts as left and equal y counts as down.
                if (nowPos.x > pointDownPos.x)
                {
                    if (nowPos.y > pointDownPos.y)
                    {
                        gesture = Gesture.RightUp;
                    }
                    else
                    {
                        gesture = Gesture.RightDown;
                    }
                }
                else
                {
                    if (nowPos.y > pointDownPos.y)
                    {
                        gesture = Gesture.LeftUp;
                    }
                    else
                    {
                       gesture = Gesture.LeftDown;
                    }
                }

                // Angle from the horizontal, from 0 to 90: a move of dx 60 and dy 60 gives 45, and
                // dx 100 with dy 0 gives 0.
                double dDegree = Math.Atan2(Math.Abs(nowPos.y - pointDownPos.y), Math.Abs(nowPos.x - pointDownPos.x)) * 180 / Math.PI;
                degree = (float)dDegree;
                if (onBeginGesture != null)
                {
                    onBeginGesture(gesture, GetTouchPosition(), degree);
                }
            }
        }
        else
        {
            if (onGesture != null)
            {
                onGesture(gesture, GetTouchPosition(), degree);
            }
        }
    }

    void OnUp()
    {
        // The slot is freed first, so a callback below that starts a new press is not blocked.
        multiTouch = 0;

        isPointDown = false;
        if (onUp != null)
        {
            onUp(GetTouchPosition());
        }

        OnLongPressClick();

        OnPointerClick();

        OnEndDrag();

        OnUpEffect();

        // Cleared last, so every callback above still reads the releasing finger's position.
        fingerId = -1;
    }

    void OnDown()
    {
        if (onDown != null)
        {
            onDown(GetTouchPosition());
        }
    }

    void OnEndDrag()
    {
        if (isDraged && onEndDrag != null)
        {
            onEndDrag(GetTouchPosition());
        }
    }
    //可拖拽长按
    void OnLongPress()
    {
        isLongPressed = true;
        if (onLongpress != null)
        {
            if (audio && audio.longPress)
            {
                AudioManager.Instance.PlayUIAudio(audio.longPress);
            }
            onLongpress(GetTouchPosition());
        }
    }

    void OnLongPressDrag()
    {
        if (onPressDrag != null)
        {
            onPressDrag(GetTouchPosition());
        }
    }
    void OnDownEffect()
    {
        // The effects are skipped while the listener is not interactable, which keeps them
        // consistent with the state set through SetShow.
        if (!_interactable)
        {
            return;
        }
        for (int i = 0; i < effectArray.Length; i++)
        {
            UIEffectShow ea = effectArray[i];
            if (ea)
            {
                ea.OnDown();
            }
        }
    }

    void OnUpEffect()
    {
        if (!_interactable)
        {
            return;
        }
        for (int i = 0; i < effectArray.Length; i++)
        {
            UIEffectShow ea = effectArray[i];
            if (ea)
            {
                ea.OnUp();
            }
        }
    }

    void SetShow(bool isShow = true)
    {
        GetEA();
        for (int i = 0; i < effectArray.Length; i++)
        {
            UIEffectShow ea = effectArray[i];
            if (ea)
            {
                ea.SetShowState(isShow);
            }
        }
    }

    /// <summary>
    /// Drops every callback; OnClear forwards here for IClear.
    /// </summary>
    public void clear()
    {
        onClick = null;
        onLongpress = null;
        onUp = null;
        onDown = null;
        onPressDrag = null;
        onBeginDrag = null;
        onDrag = null;
        onEndDrag = null;
        onLongPressClick = null;
        onBeginGesture = null;
        onGesture = null;
        onGuideFinish = null;
        onGuideTrigger = null;
    }

    public void OnClear(GameObject obj)
    {
        clear();
    }
}
