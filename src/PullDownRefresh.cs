/*
 * Extends ScrollRect into pull-to-refresh: during a drag an indicator follows the content until
 * the pull reaches the indicator's height, then stays there and the pull counts as a refresh.
 * Releasing a refresh pull locks scrolling, moves the content down by that height and calls
 * OnRefreshCall(true); an earlier release slides the indicator back. The list stays locked until
 * RecoveryView restores movement and axes. Offsets are measured from positions recorded in Awake.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using DG.Tweening;

/// <summary>
/// 下拉刷新
/// </summary>
public class PullDownRefresh : ScrollRect {

    /// <summary>
    /// 刷新完成call
    /// </summary>
    public System.Action<bool> OnRefreshCall;
    /// <summary>
    /// Set to RecoveryView in Awake, so callers can restore the list through this delegate until
    /// clear() nulls it.
    /// </summary>
    public System.Action OnRecoveryView;
    /// <summary>
    /// 滚动列表
    /// </summary>
    private ScrollRect scrollRect;
    private PullDownPrefab pullDownPrefab;
    /// <summary>
    /// Content local position at Awake; drag offsets and the locked content position are measured
    /// from it.
    /// </summary>
    private Vector3 startCtetPos;
    private Vector3 startPrePos;
    private RectTransform refPreRect;
    private Transform refPrefabe;

    /// <summary>
    /// 已经刷新
    /// </summary>
    private bool isRefresh;
    /// <summary>
    /// 刷新动画
    /// </summary>
    private Tween doPreTween;
    /// <summary>
    /// 恢复动画
    /// </summary>
    private Tween doWasTween;

    /// <summary>
    /// The axes enabled at Awake, kept because a refresh turns horizontal and vertical off and
    /// RecoveryView turns them back on from these.
    /// </summary>
    private bool isVertical;

    private bool isHorizontal;

    void Awake() {
        scrollRect = transform.GetComponent<ScrollRect>();
        //获取刷新预制
        pullDownPrefab = gameObject.GetOrAddComponent<PullDownPrefab>();
        // refPrefabe must already be assigned on the PullDownPrefab, since the next line reads its
        // game object.
        refPrefabe = pullDownPrefab.refPrefabe;
        refPreRect = refPrefabe.gameObject.GetOrAddComponent<RectTransform>();

        startCtetPos = content.localPosition;
        startPrePos = refPrefabe.localPosition;

        isVertical = vertical;
        isHorizontal = horizontal;

        OnRecoveryView = RecoveryView;
    }

    void onDestory() {

        if (doPreTween != null) {
            doPreTween.Kill();
        }

        if (doWasTween != null) {
            doWasTween.Kill();
        }
    }

    public override void OnEndDrag(PointerEventData eventData) {
        base.OnEndDrag(eventData);
        //刷新
        if (isRefresh) {
            OnEndDragContent();
        } else {
            //滑回去
            doPreTween = refPrefabe.DOLocalMove(startPrePos, 0.3f).OnComplete(() => {
                doPreTween = null;
            });
        }
    }
    /// <summary>
    /// The indicator is positioned first, then any running slide-back or content tween is killed so
    /// it does not fight the finger.
    /// </summary>
    public override void OnDrag(PointerEventData eventData) {
        base.OnDrag(eventData);
        OnDragContent();

        if (doPreTween != null) {
            doPreTween.Kill();
        }

        if (doWasTween != null) {
            doWasTween.Kill();
        }
    }

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    /// <summary>
    /// 长列表滑动结束
    /// </summary>
    private void OnEndDragContent() {

        //100%刷新
        if (isHorizontal) {
            //禁止列表滑动
            horizontal = false;
        }
        if (isVertical) {
            //禁止列表滑动
            vertical = false;
        }
        // Clamped movement with zero elasticity and deceleration keeps the content from bouncing
        // away from the locked position.
        scrollRect.movementType = ScrollRect.MovementType.Clamped;
        scrollRect.elasticity = 0;
        scrollRect.decelerationRate = 0;
        //关闭viewortRect点击，那样不占列表的滑动
        scrollRect.viewport.GetComponent<Image>().raycastTarget = false;
        //滑回去
        doWasTween = content.DOLocalMove(startCtetPos + new Vector3(0, -refPreRect.sizeDelta.y, 0), 0.1f).OnComplete(() => {
            doWasTween = null;
        });
        
        //刷新成功
        if (OnRefreshCall != null) OnRefreshCall(true);
    }
    /// <summary>
    /// 拉动中
    /// </summary>
    private void OnDragContent() {
        scrollRect.movementType = ScrollRect.MovementType.Elastic;
        scrollRect.elasticity = 0.1f;
        scrollRect.decelerationRate = 0.135f;

        // Example with a 100-high indicator: content 60 below start gives y -60, under 100, so the
        // indicator follows; 120 below gives y -120, so the pull counts as a refresh and the
        // indicator stops 100 below its start.
        var movePoints = content.localPosition - startCtetPos;
        //下拉未够100% 或 上拉
        if (Math.Abs(movePoints.y) < refPreRect.sizeDelta.y || movePoints.y > 0) {
            //跟着拉动
            refPrefabe.localPosition = startPrePos + movePoints;
            isRefresh = false;
        } else {
            //100%刷新
            isRefresh = true;
            refPrefabe.localPosition = startPrePos + new Vector3(0, -refPreRect.sizeDelta.y, 0);
        }
    }
    /// <summary>
    /// 恢复界面
    /// </summary>
    public void RefreshRecoveryView() {
        RecoveryView();
    }
    /// <summary>
    /// Restores the same Elastic settings OnDragContent uses and re-enables the axes saved in Awake
    /// before sliding the indicator home.
    /// </summary>
    private void RecoveryView() {
        scrollRect.movementType = ScrollRect.MovementType.Elastic;
        scrollRect.elasticity = 0.1f;
        scrollRect.decelerationRate = 0.135f;
        //恢复
        horizontal = isHorizontal;
        vertical = isVertical;

        //回原位
        doPreTween = refPrefabe.DOLocalMove(startPrePos, 0.3f).OnComplete(() => {
            doPreTween = null;
        });
    }

    public void clear() {
        OnRefreshCall = null;
        OnRecoveryView = null;
    }

}
