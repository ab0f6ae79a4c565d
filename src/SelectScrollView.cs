/*
 * Snaps a ScrollRect's content to whole items. Init collects the active children, spaces them one
 * viewport plus interval apart and jumps to a start index. While dragging, curIndex follows the
 * nearest slot; on release a quick short swipe may add a one-item step, CalculateOffset reports
 * the wrapped index through OnEndCallBack, and Update lerps the content to its target over
 * moveTime. In loop mode, a fixed origin object and min/max bounds let SetLoopChildPos move items
 * that drift too far to the other end. fIndex exposes the fractional position every frame.
 */
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine;
using System.Collections.Generic;
using System;

[RequireComponent(typeof(ScrollRect))]
public class SelectScrollView : MonoBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler
{
    #region 基本数据/外部传入字段

    /// <summary>
    /// Added to every item's anchored position in Init and SetLoopChildPos, shifting all items
    /// alike.
    /// </summary>
    public Vector2 midOffset = new Vector2(3, 0);
    public bool isLoop = false;                                  //是否开启循环
    public bool needSlider = false;                              //是否需要滑动到临近index
    public bool isHorizontal = true;                             //是否水平滑动

    public float sliderOffset = 10;                              //处理Slider偏移
    /// <summary>
    /// One index step equals the viewport size plus this value.
    /// </summary>
    public float interval = 10;                                  //节点之间的间距

    /// <summary>
    /// Never reassigned, so Start and ForceInitUI always begin at index 0.
    /// </summary>
    private int startNum = 0;                                    //开始位置

    #endregion

    #region 基本拖拽/自动滑动参数
    private Vector2 size;                                        //节点的长宽
    private ScrollRect sr;                                       //控制该脚本的ScrollView组件

    private RectTransform contentRT;
    private Vector2 tarV2 = Vector2.zero;

    /// <summary>
    /// In loop mode this is not wrapped and may go negative or past the item count; CalculateOffset
    /// reduces it into range for the callback.
    /// </summary>
    public int curIndex = 0;                                     //当前偏移值 
    private int preIndex = 0;                                    //偏移值记录

    private int allChildNum;                                     //显示的节点数
    private List<RectTransform> rtList;                          //存储子节点的RectTransform

    /// <summary>
    /// Read only by SetLoopChildPos; for loop mode Init sets them in world units relative to
    /// origin.
    /// </summary>
    private float minValue = 0;                                  //循环偏移原点左右两侧的最大偏移值
    private float maxValue = 0;

    private RectTransform origin;                                //循环偏移时的世界坐标的原点
    private float originSize;
    private int pressIndex;
    private bool canMove = false;
    private float curTime;
    private const float moveTime = 0.2f;

    private Vector2 selfV2;                                      //自动滑动起始坐标位置
    private float worldOffset;

    private float clickTime;                                     //结束拖拽时的时间，用于优化拖拽
    private Vector3 clickStartPos;                               //开始拖拽时的位置，用于优化拖拽
    private bool initFinish;                                     //是否完成Init过程

    public Action<int> OnEndCallBack;
    public Action MoveFinishCallBack;                            //位置矫正完成后的回调

    public float fIndex;                                         // 浮动下标

    #endregion


    #region loop相关
    /// <summary>
    /// Pending step folded into curIndex when a snap move finishes: -1, 0 or 1 from a flick, or any
    /// value from SetCurrentOffset.
    /// </summary>
    private int sliderNum = 0;                                   //计算滚动条偏移值（-1为向左,0为不动)
    private bool isSetActive = false;                            //用于开启节点时的优化判断
    private int setActiveCount;
    #endregion

    #region 销毁流程
    public void clear()
    {
        OnEndCallBack = null;
        MoveFinishCallBack = null;
    }
    #endregion



    #region 矫正坐标/偏移值信息

    /// <summary>
    /// Start进行初始化
    /// </summary>
    void Start()
    {
        // If SetIndex already ran Init, this skips a second run.
        if (!initFinish)
        {
            Init(startNum);
        }
    }

    /// <summary>
    /// 强制初始化UI(不管有没有初始化过UI)
    /// </summary>
    public void ForceInitUI()
    {
        // 清除节点
        if (rtList != null)
        {
            // Emptying the list and the count lets Init recount the active children from scratch.
            rtList.Clear();
        }
        allChildNum = 0;

        Init(startNum);
    }
    /// <summary>
    /// 脚本更新位置
    /// </summary>
    void Update()
    {
        //当前正处于初始化过程，或者处于强制无限循环时不进行监测
        if (initFinish)
        {
            // Loop items are repositioned before this frame's snap movement is applied.
            if (isLoop)
            {
                SetLoopChildPos();
            }
            if (canMove)
            {
                MoveToIndexPos(false);
            }
        }
        SetFloatIndex();
        preIndex = curIndex;
    }

    // 设置浮动下标
    private void SetFloatIndex()
    {
        if (!initFinish)
        {
            return;
        }
        var position = isHorizontal ? contentRT.anchoredPosition.x  : contentRT.anchoredPosition.y;

        // Fractional index from the content position, e.g. viewport 300, interval 10 and position
        // -465 give 1.5.
        fIndex = - position / (originSize + interval);

        if (isLoop)
        {
            // Wraps into 0 up to the item count, e.g. 4 items and position 310 give -1, then 3.
            fIndex %= allChildNum;
            if (fIndex < 0)
            {
                fIndex = allChildNum + fIndex;
            }
        }
        
    }
    /// <summary>
    /// 默认index为0
    /// </summary>
    private void Init(int index)
    {
        worldOffset = 0;
        //初始化RectTransform列表
        if (rtList == null)
        {
            rtList = new List<RectTransform>();
            //获取ScrollView组件
            sr = GetComponent<ScrollRect>();
        }

        // Without a ScrollRect content nothing is set up and initFinish stays false, so Update
        // changes nothing.
        if (sr == null || sr.content == null)
        {
            return;
        }
        //遍历Content,存储子节点，如果有不存储的子节点，最好禁用
        contentRT = sr.content;
        // With inertia off the content stops where released and the snap movement takes over.
        sr.inertia = false;
        for (int i = 0; i < contentRT.childCount; i++)
        {
            var obj = contentRT.GetChild(i).gameObject;
            // Inactive children are not collected, so they are neither positioned nor counted.
            if (!obj.activeSelf)
            {
                continue;
            }
            var rt = obj.GetComponent<RectTransform>();
            rtList.Add(rt);
            allChildNum++;
        }
        //少于2子节点不能循环
        if (allChildNum < 2)
        {
            isLoop = false;
            print("(SelectScrollView)  Only One Loop -> False");
        }
        //根据用户填写的初始偏移值进行矫正，并进行边界矫正与报错（默认偏移为0）
        if (index >= allChildNum && !isLoop)
        {
            index = 0;
            print("(SelectScrollView)  Index Greater Than ChildNum,Please Fixed And Try Again");
        }
        //如果开启了循环，添加一个世界坐标原点
        if (isLoop)
        {
            // Parented to the content's parent rather than the content, the origin stays still
            // while the content scrolls and serves as the fixed reference for wrapping.
            var obj = new GameObject(transform.name + "Origin");
            obj.transform.localPosition = Vector3.zero;
            origin = obj.AddComponent<RectTransform>();
            obj.transform.SetParent(contentRT.parent, false);
        }

        //根据滚动条方向设置视口大小，并处理锚点与数值
        if (isHorizontal)
        {
            sr.horizontal = true;
            sr.vertical = false;
            // Each slot is one viewport wide (or high), so one item fills the view per index.
            originSize = sr.viewport.rect.size.x;
        }
        else
        {
            sr.horizontal = false;
            sr.vertical = true;
            originSize = sr.viewport.rect.size.y;
        }

        minValue = 0;
        maxValue = (originSize + interval) * allChildNum;

        for (int i = 0; i < rtList.Count; i++)
        {
            // Item i sits at i steps, e.g. viewport 300 and interval 10 put item 2 at 620.
            rtList[i].anchoredPosition = GetAnchoredPos(i) + midOffset;
        }
        //计算最大/小偏移值
        if (isLoop)
        {
            // World-space distance between neighbouring items.
            worldOffset = Vector3.Distance(rtList[0].position, rtList[1].position);

            float dis;
            if (isHorizontal)
            {
                dis = origin.position.x - rtList[0].position.x;
            }
            else {
                dis = origin.position.y - rtList[0].position.y;
            }
            // With origin at item 0, a world spacing of 310 and 4 items, minValue is -930 and
            // maxValue 310 + 620 = 930, so items more than three spacings from origin get wrapped.
            minValue = -(Mathf.Abs(dis) + worldOffset * (allChildNum - 1));

            if (isHorizontal)
            {
                dis = origin.position.x - rtList[1].position.x;
            }
            else {
                dis = origin.position.y - rtList[1].position.y;
            }
            maxValue = Mathf.Abs(dis) + worldOffset * (allChildNum - 2);
        }

        curIndex = index;
        preIndex = index;
        // The starting index is applied at once, without animation.
        MoveToIndexPos(true);

        initFinish = true;
    }

    /// <summary>
    /// 计算出当前偏移位置
    /// </summary>
    private void CalculateIndex()
    {
        float pos = isHorizontal ? contentRT.anchoredPosition.x : contentRT.anchoredPosition.y;
        // Nearest slot, e.g. position -470 with a step of 310 gives 1.52, rounded to 2; without
        // looping it is clamped to the valid range.
        curIndex = Mathf.RoundToInt(-pos / (originSize + interval));
        if (!isLoop)
        {
            if (curIndex < 0)
            {
                curIndex = 0;
            }
            else if (curIndex > allChildNum - 1)
            {
                curIndex = allChildNum - 1;
            }
        }

    }

    /// <summary>
    /// 根据index获取anchoredPosition
    /// </summary>
    /// <returns></returns>
    private Vector2 GetAnchoredPos(int index)
    {
        if (isHorizontal)
        {
            return new Vector2(index * (originSize + interval), 0);
        }
        else
        {
            return new Vector2(0, index * (originSize + interval));
        }
    }

    /// <summary>
    /// 使节点位置偏移到目标整数位置
    /// </summary>
    /// <param name="instant">instant为true直接使用位移，否则使用插值算法</param>
    private void MoveToIndexPos(bool instant)
    {
        // Content moves opposite to the slot so that item lands at the viewport start; a pending
        // sliderNum is part of the target.
        tarV2 = -GetAnchoredPos(curIndex + sliderNum);

        if (instant)
        {
            contentRT.anchoredPosition = tarV2;
            curTime = 0;
            canMove = false;
        }
        else
        {
            curTime += Time.deltaTime;
            float t = curTime / moveTime;
            // selfV2 is set by the caller to where the move began; Lerp clamps t, so the content
            // ends exactly on target.
            contentRT.anchoredPosition = Vector2.Lerp(selfV2, tarV2, t);

            if (t >= 1)
            {
                tarV2 = Vector2.zero;
                curTime = 0;
                canMove = false;
                // The pending step joins curIndex only once the move completes, and the callback
                // fires after that.
                curIndex += sliderNum;
                sliderNum = 0;
                if (MoveFinishCallBack != null)
                {
                    MoveFinishCallBack();
                }
            }
        }
    }
    #endregion

    #region 节点处于active=false时处理（主要用于循环ScrollView）

    /// <summary>
    /// 【游戏中请勿调用该方法】当节点处于隐藏状态时，执行该方法，使偏移值向后加 1 或 (-1 * allChildNum + 1)
    /// </summary>
    private void OnEnable()
    {
        //判断当前是否开启了循环
        if (!isLoop)
        {
            return;
        }
        //判断是否初始化过，如果没有初始化过应该先进行初始化
        if (!initFinish)
        {
            return;
        }
        //执行节点开启操作
        isSetActive = true;
        setActiveCount = setActiveCount + sliderNum;
    }

    /// <summary>
    /// 重新设置循环列表的节点位置
    /// </summary>

    private void SetLoopChildPos()
    {
        // 如果激活器激活则因为OnBeginDrag后更改菜单数字而被终止遍历
        if (isSetActive)
        {
            return;
        }
        //遍历所有子节点，并与最大/小偏移值比较，完成循环
        for (int i = 0; i < rtList.Count; i++)
        {
            if (isHorizontal)
            {
                // An item more than 1 unit beyond minValue moves to slot curIndex+1, and one
                // beyond maxValue to curIndex-1, so items cycle around the current one.
                var tempPos = rtList[i].position.x - origin.position.x;
                if (tempPos < minValue - 1)
                {
                    rtList[i].anchoredPosition = new Vector2(GetAnchoredPos(curIndex + 1).x, 0) + midOffset;
                }
                else if (tempPos > maxValue + 1)
                {
                    rtList[i].anchoredPosition = new Vector2(GetAnchoredPos(curIndex - 1).x, 0) + midOffset;
                }
            }
            else
            {
                var tempPos = rtList[i].position.y - origin.position.y;
                if (tempPos < minValue - 1)
                {
                    rtList[i].anchoredPosition = new Vector2(0, GetAnchoredPos(curIndex + 1).y) + midOffset;
                }
                else if (tempPos > maxValue + 1)
                {
                    rtList[i].anchoredPosition = new Vector2(0, GetAnchoredPos(curIndex - 1).y) + midOffset;
                }

            }
        }
    }
    #endregion

    #region 拖拽处理
    /// <summary>
    /// 开始拖动时记录起始时间、位置与下标
    /// </summary>
    /// <param name="eventData"></param>
    public void OnBeginDrag(PointerEventData eventData)
    {
        // Stops any snap in progress; time, pointer position and index are kept for the flick test
        // in OnEndDrag.
        curTime = 0;
        canMove = false;
        clickTime = Time.time;
        clickStartPos = Input.mousePosition;
        pressIndex = curIndex;
    }

    public void OnDrag(PointerEventData eventData)
    {
        // Dragging cancels any pending step while curIndex tracks the nearest slot.
        sliderNum = 0;
        CalculateIndex();
    }

    #region 滑动到最临近的坐标

    public void OnEndDrag(PointerEventData eventData)
    {
        canMove = true;
        // The snap starts from where the drag left the content.
        selfV2 = contentRT.anchoredPosition;
        //如果这次拖拽开始坐标==结束拖拽的坐标，不进行OnBeginDrag()和OnEndDrag()操作，点击处理
        if (curIndex == pressIndex && Time.time - clickTime <= 0.5f)
        {
            float num;
            if (isHorizontal)
            {
                num = clickStartPos.x - Input.mousePosition.x;
            }
            else
            {
                num = clickStartPos.y - Input.mousePosition.y;
            }
            // The step goes against the pointer's motion, e.g. start x 500 and end x 480 give num
            // 20, a step to the next item if sliderOffset is at most 20.
            if (Mathf.Abs(num) >= sliderOffset && needSlider)
            {
                if (num > 0)
                {
                    // Without looping there is no step past the last item, and the branch below
                    // gives none before the first.
                    if (!isLoop && curIndex + 1 > allChildNum - 1)
                    {
                    }
                    else
                    {
                        sliderNum = 1;
                    }
                }
                else
                {
                    if (!isLoop && curIndex - 1 < 0)
                    {
                    }
                    else
                    {
                        sliderNum = -1;
                    }
                }
            }
        }
        //结束拖拽进行自动滑动
        CalculateOffset();
    }

    /// <summary>
    /// Moves offset items from curIndex with animation, reports the wrapped target and takes the
    /// first lerp step immediately.
    /// </summary>
    public void SetCurrentOffset(int offset)
    {
        canMove = true;
        selfV2 = contentRT.anchoredPosition;
        sliderNum = offset;
        CalculateOffset();
        MoveToIndexPos(false);
    }
    #endregion

    #region 根据循环显示修改真实偏移值
    private void CalculateOffset()
    {
        //计算当前菜单偏移值(向左或向右进行了几次松手)
        int realNum = curIndex + sliderNum;
        //矫正处理
        int num = realNum % allChildNum;
        // Turns a negative remainder positive, e.g. realNum -1 with 4 items gives 3, and realNum 5
        // gives 1.
        if (realNum < 0 && num != 0)
        {
            num = allChildNum + num;
        }
        //向外发送回调
        if (OnEndCallBack != null)
        {
            OnEndCallBack(num);
        }
        // Lets SetLoopChildPos resume after an OnEnable.
        isSetActive = false;
    }
    #endregion
    #endregion

    #region 外部设置index方法

    /// <summary>
    /// After Init this jumps or animates to index without wrapping or clamping; before Init it runs
    /// Init with that index instead, which Start then skips.
    /// </summary>
    public void SetIndex(int index, bool instant)
    {
        if (initFinish)
        {
            curIndex = index;
            sliderNum = 0;
            canMove = true;
            selfV2 = contentRT.anchoredPosition;
            MoveToIndexPos(instant);
        }
        else
        {
            Init(index);
        }
    }
    #endregion
}
