/*
 * Snaps a horizontal row of cards so one card lines up with where the first card sat when the list
 * was loaded. Cards come from ContentObj's direct children in Start, or from AddList followed by
 * EndLodingList when isLoding is set; EndLodingList works out how many cards fit, enables the
 * ScrollRectMe only when there are more, and hooks finger release to a snap. A snap picks a card
 * index, tweens ContentObj's world x by that card's distance from the recorded position, and tells
 * MoveFunction whether left and right moves remain.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class RollBoxRefresh : MonoBehaviour
{
    /// <summary>
    /// 滚动位置动效时间
    /// </summary>
    public float rePosTime = 0.2f;

    /// <summary>
    /// UI卡片集合
    /// </summary>
    private List<GameObject> ContTranList = new List<GameObject>();

    /// <summary>
    /// When true, Start skips collecting children, and the caller must add cards and call
    /// EndLodingList itself.
    /// </summary>
    public bool isLoding;
    /// <summary>
    /// 最大限制显示数量
    /// </summary>
    public int MaxNumber;
    /// <summary>
    /// 滚动物品列表
    /// </summary>
    public Transform ContentObj;
    /// <summary>
    /// 第一个TRAN对象
    /// </summary>
    public Transform FirstTranObj;
    /// <summary>
    /// 脚本
    /// </summary>
    private ScrollRectMe localMe;
    /// <summary>
    /// 成功停靠的回调
    /// </summary>
    public System.Action<int, int> MoveFunction;
    /// <summary>
    /// 判定实时监听位置，防止在没滚动时出现
    /// </summary>
    private bool isPosiOpen;
    /// <summary>
    /// 第一个对象的真实位置
    /// </summary>
    private Vector3 firstTrans;
    /// <summary>
    /// 显示数量
    /// </summary>
    private int pitNum;
    /// <summary>
    /// 单位宽度
    /// </summary>
    private float TransWeight;
    /// <summary>
    /// 当前索引
    /// </summary>
    private int nowIndex;
    /// <summary>
    /// 表格单元格数量
    /// </summary>
    private int allcellNum;


    private Tweener floaTween;

    private RectTransform listContent;

    void Start()
    {
        if (isLoding)
        {
            return;
        }
        // GetComponentsInChildren also returns ContentObj itself and deeper descendants; the
        // parent test below keeps only direct children.
        RectTransform[] TransObjTwo = ContentObj.GetComponentsInChildren<RectTransform>();
        for (int i = 0, TransCou = TransObjTwo.Length; i < TransCou; i++)
        {
            //剔除空对象
            if (TransObjTwo[i].gameObject.transform.parent == ContentObj)
            {
                AddList(TransObjTwo[i].gameObject);
            }

        }
        //判定是否开启实时对齐
        EndLodingList();
    }

    void OnEnable()
    {
        isPosiOpen = true;
    }

    void OnDisable()
    {
        isPosiOpen = false;
        // Killing the snap tween stops it writing ContentObj's position while disabled.
        if (floaTween != null)
        {
            floaTween.Kill();
        }
    }

    void OnDestroy()
    {
        if (MoveFunction != null)
        {
            MoveFunction = null;
        }
    }

    /// <summary>
    /// 添加列表
    /// </summary>
    public void AddList(GameObject childObj)
    {
        ContTranList.Add(childObj);
    }

    /// <summary>
    /// 清空列表
    /// </summary>
    public void CleanList()
    {
        // Resets ContentObj's anchored x to 0 and keeps y; ContentObj must be a RectTransform for
        // this cast.
        ContTranList.Clear();
        var posi = ContentObj as RectTransform;
        posi.anchoredPosition = new Vector2(0, posi.anchoredPosition.y);
    }

    /// <summary>
    /// 返回当前所停靠的index
    /// </summary>
    public int GetNowIndex()
    {
        return nowIndex;
    }

    /// <summary>
    /// 当前左侧是否可以继续移动
    /// </summary>
    public bool GetNowMove()
    {
        // Example: 8 cards with 5 visible; at index 2, 3 <= 3 so a right move remains, at index 3
        // it does not.
        if (nowIndex + 1 <= ContTranList.Count - pitNum)
        {
            return true;
        }
        else
        {
            return false;
        }
    }
    /// <summary>
    /// 加载完成列表中子对象
    /// </summary>
    public void EndLodingList()
    {
        localMe = transform.GetComponent<ScrollRectMe>();
        //记录出初始位置的第一个对象
        SetFirstposition();
        if (MaxNumber == 0)
        {
            // Needs at least one card. Example: a 500-wide box with 120-wide cards gives 4.17,
            // rounded up to 5 visible.
            pitNum = (int)Mathf.Ceil(transform.GetComponent<RectTransform>().rect.width / ContTranList[0].transform.GetComponent<RectTransform>().rect.width);
        }
        else
        {
            pitNum = MaxNumber;
        }
        TransWeight = ContTranList[0].transform.GetComponent<RectTransform>().rect.width;
        transform.GetComponentInChildren<RollCardBoxMouseAction>().handler = OnFingerUp;
        nowIndex = 0;
        ScrollRectEnable();
        var posi = ContTranList.Count;
        //触发不同增，重启实时监听
        if (posi != allcellNum && isPosiOpen)
        {
            allcellNum = ContTranList.Count;
            RePosition(gameObject);
        }
    }

    /// <summary>
    /// 创建后设置初始UI位置
    /// </summary>
    private void SetFirstposition()
    {
        // Records only once: Vector3.zero means nothing is stored yet, and nothing is stored while
        // disabled.
        if (!isPosiOpen || firstTrans != Vector3.zero)
        {
            return;
        }
        //首个UI位置存储
        if (FirstTranObj == null)
        {
            firstTrans = ContTranList[0].transform.position;
            FirstTranObj = ContTranList[0].transform;
        }
        else
        {
            firstTrans = FirstTranObj.transform.position;
        }
    }

    /// <summary>
    /// 最近选择定位
    /// </summary>
    public void RePosition(GameObject endObj)
    {
        //初始值位置
        float v1 = 0;
        //默认最小值
        float MinNumber = 4000;
        float moveNum = 0;
        // Only indices up to Count - pitNum are tried, so the last snap still fills the view.
        // Example: offsets 150, 30 and -90 pick index 1 and move the content 30 left; a card
        // beyond 4000 units is never chosen, and if none qualifies moveNum stays 0 and nowIndex
        // keeps its value.
        for (int i = 0, ListCount = ContTranList.Count; i < ListCount; i++)
        {
            if (i > ListCount - pitNum)
            {
                break;
            }
            v1 = ContTranList[i].transform.position.x - firstTrans.x;
            if (Mathf.Abs(v1) < Mathf.Abs(MinNumber))
            {
                MinNumber = v1;
                moveNum = MinNumber;
                nowIndex = i;
            }
        }
        UninSetPosition(moveNum);
    }

    /// <summary>
    /// 向左移动
    /// </summary>
    public void RePositionLeft()
    {
        if (nowIndex != 0)
        {
            RePosition(nowIndex - 1);
        }

    }

    /// <summary>
    /// 向右移动
    /// </summary>
    public void RePositionReight()
    {
        RePosition(nowIndex + 1);
    }

    /// <summary>
    /// 指定停靠选择定位
    /// </summary>
    public void RePosition(int index)
    {
        //初始值位置
        float v1 = 0;
        //默认最小值
        float MinNumber = 4000;
        float moveNum = 0;
        // Only the upper bound is checked here; RePositionLeft keeps the index from going below
        // zero.
        if (index > ContTranList.Count - pitNum)
        {
            return;
        }
        v1 = ContTranList[index].transform.position.x - firstTrans.x;
        MinNumber = v1;
        moveNum = MinNumber;
        nowIndex = index;
        UninSetPosition(moveNum);
    }

    /// <summary>
    /// 数据刷新
    /// </summary>
    private void ReUISetPosition(){}

    /// <summary>
    /// 统一设置位置
    /// </summary>
    /// <param name="moveX"></param>
    private void UninSetPosition(float moveX)
    {
        float POX = ContentObj.position.x;
        // moveX becomes the target world x: current x minus the chosen card's offset from the
        // recorded position.
        moveX = ContentObj.position.x - moveX;
        floaTween = DOVirtual.Float(POX, moveX, rePosTime, num =>
        {
            ContentObj.position = new Vector3(num, ContentObj.position.y, ContentObj.position.z);
        });
        floaTween.OnComplete(() =>
        {
            floaTween = null;
        });
        // MoveFunction runs as soon as the tween starts, with 1 or 0 for not being at index 0 and
        // for GetNowMove.
        if (MoveFunction != null)
        {
            MoveFunction(Convert.ToInt32(GetNowIndex() != 0), Convert.ToInt32(GetNowMove()));
        }
    }

    /// <summary>
    /// 刷新UI
    /// </summary>
    public void RefreshUI()
    {
        ContTranList.Clear();
        ReUISetPosition();
    }

    /// <summary>
    /// 松开手指
    /// </summary>
    private void OnFingerUp()
    {
        RePosition(gameObject);
    }
    /// <summary>
    /// 禁止滑动,满足救命数量时调用
    /// </summary>
    private void ScrollRectEnable() {
        localMe.enabled= NowListCount();
        localMe.viewport = null;
    }

    private bool NowListCount() {
        // Scrolling is enabled only when the cards exceed the visible count; with pitNum or fewer
        // the row stays still.
        return ContTranList.Count > pitNum;
    }
    void Update()
    {
        // && binds tighter than ||, so this is one finishing touch, or a left mouse release on any
        // frame.
        if (Input.touchCount == 1 && Input.GetTouch(0).phase == TouchPhase.Ended || Input.GetMouseButtonUp(0)) //判断手指是否离开屏幕
        {
            if (NowListCount())
            {
                OnFingerUp();
            }            
        }
    }

}
