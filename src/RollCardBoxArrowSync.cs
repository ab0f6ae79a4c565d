/*
 * Drives a vertical number picker built from two scroll views kept in step: a bottom list of
 * RollCardBoxItem clones and an overlay list of matching text copies, paired by index. InitBox
 * clones the templates, wires the scroll-stop and finger-up callbacks, and starts coroutines that
 * scale texts by their distance from overMask and center the starting entry. While either view is
 * dragged, Update vibrates the device at fixed steps of travel. When scrolling stops, the text
 * nearest overMask is tweened onto it and its parsed number goes to the registered callback.
 * Arrows and item light or dark colors follow the scrollbar unless a caller forces an arrow.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using System;

using System.Collections;

using LitJson;










public class RollCardBoxArrowSync : MonoBehaviour
{

    /// <summary>
    /// Duration and amplitude passed to DeviceInfo.Vibrate on each drag step and each snap after a
    /// scroll stops.
    /// </summary>
    public long shakePhoneTime = 40;
    public int shakePhoneAmplitude = 100;

    public Image up;
    public Image down;
    public GameObject upDark;
    public GameObject downDark;
    public Scrollbar scrollbar;
    public RollCardBoxItem mCostBox;
    public GameObject mCoverBox;
    public ScrollRectMe ScrollBottom;
    public ScrollRectMe ScrollMask;
    public Transform overMask;

    //保存三个文本组件
    List<TMPro.TextMeshProUGUI> scrollTextList = new List<TMPro.TextMeshProUGUI>();
    /// <summary>
    /// Overlay counterparts of scrollTextList; entry i in both lists shows the same number, so both
    /// are scaled by the same index.
    /// </summary>
    List<TMPro.TextMeshProUGUI> overTextList = new List<TMPro.TextMeshProUGUI>();

    private bool showUp = false;
    private bool showDown = true;

    private float scaleWeight = 1f;
    public float scaleAll = 1f;
    private float deltaDur;
    private float itemHeight;
    private float deltaDis;
    /// <summary>
    /// Multiplier in the text scale formula; larger values shrink texts faster as they move away
    /// from overMask.
    /// </summary>
    private float scaleDelta = 100f;

    private float rePosTime = 0.3f;
    private Action<int> actionNotice;
    private int returnValue = 0;

    private float tempContentPos = 0f;
    /// <summary>
    /// Set only when SetTextScale finishes, one frame after InitBox; UpdateArrows does nothing
    /// before then.
    /// </summary>
    private bool isInitFnish = false;


    /// <summary>
    /// Every cloned box, padding boxes included, in scroll order; used for light or dark coloring
    /// by position.
    /// </summary>
    private List<RollCardBoxItem> boxItemList = new List<RollCardBoxItem>();

    /// <summary>
    /// While true, UpdateArrows leaves the arrows as they are; ShowRedArrow sets it and the first
    /// drag step in Update clears it.
    /// </summary>
    private bool isForceShowArrow = true;

    private int initStartIndex;
    /// <summary>
    /// Builds emptyBoxCount padding boxes, then boxCount numbered boxes, then more padding. Box i
    /// shows i * deltaValue + startValue, so the defaults give 100, 200 up to 1000. Each numbered
    /// box also gets an overlay copy under ScrollMask.content.
    /// </summary>
    public void InitBox(int boxCount = 10, int emptyBoxCount = 2, int initIndex = 0, int startValue = 100, int deltaValue = 100, Action<int> action = null, long shakeTime = 20,int shakeWeight = 40)
    {
        scrollTextList.Clear();
        overTextList.Clear();
        for (int i = 0; i < emptyBoxCount; i++)
        {
            RollCardBoxItem item = Instantiate(mCostBox);
            item.gameObject.name = "CostBoxEmpty";
            boxItemList.Add(item);
            item.transform.SetParent(ScrollBottom.content);
            item.transform.localScale = Vector3.one;
            item.transform.localPosition = new Vector3(item.transform.localPosition.x, item.transform.localPosition.y, 0);            
        }

        for (int i = 0; i < boxCount; i++)
        {
            RollCardBoxItem item = Instantiate(mCostBox);
            item.gameObject.name = "CostBox" + (i + 1);
            boxItemList.Add(item);
            scrollTextList.Add(item.text);
            item.text.text = (i * deltaValue + startValue).ToString();            
            item.transform.SetParent(ScrollBottom.content);
            item.transform.localScale = Vector3.one;
            item.transform.localPosition = new Vector3(item.transform.localPosition.x, item.transform.localPosition.y, 0);

            GameObject overItem = Instantiate(mCoverBox);
            overItem.name = "CostBox" + (i + 1);
            TMPro.TextMeshProUGUI overText = overItem.transform.Find("Text").GetComponent<TMPro.TextMeshProUGUI>();
            overText.text = (i * deltaValue + startValue).ToString();
            overTextList.Add(overText);
            overItem.transform.SetParent(ScrollMask.content);
            overItem.transform.localScale = Vector3.one;
            overItem.transform.localPosition = new Vector3(overItem.transform.localPosition.x, overItem.transform.localPosition.y, 0);
        }

        for (int i = 0; i < emptyBoxCount; i++)
        {
            RollCardBoxItem item = Instantiate(mCostBox);
            item.gameObject.name = "CostBoxEmpty";
            boxItemList.Add(item);
            item.transform.SetParent(ScrollBottom.content);
            item.transform.localScale = Vector3.one;
            item.transform.localPosition = new Vector3(item.transform.localPosition.x, item.transform.localPosition.y, 0);
            // The last padding box hides both line images and drops its references, so later
            // SetLineImage calls skip it.
            if (i == emptyBoxCount - 1)
            {
                item.lightline.gameObject.SetActive(false);
                item.darkline.gameObject.SetActive(false);
                item.lightline = null;
                item.darkline = null;                
            }
        }


        // Templates are hidden only after cloning, since clones copy the template's active state.
        mCostBox.gameObject.SetActive(false);
        mCoverBox.gameObject.SetActive(false);
        // A null action keeps any callback set by an earlier call.
        if (action != null)
            actionNotice = action;


        if (overMask != null)
        {
            // Height of the center marker, used as the per-item height in the scale formula.
            itemHeight = overMask.GetComponent<RectTransform>().sizeDelta.y;
        }
       
        StartCoroutine(SetTextScale());

        if (ScrollBottom != null)
        {
            ScrollBottom.inertiaMaxTime = 0.2f;
            ScrollBottom.stopScrollCallback = StopScrollCallback;
            var mouseBehaveiour = ScrollBottom.viewport.gameObject.GetComponent<RollCardBoxMouseAction>();
            if (mouseBehaveiour != null) {
                mouseBehaveiour.handler = OnFingerUp;
            }
        }
        if (ScrollMask != null)
        {
            ScrollMask.inertiaMaxTime = 0.2f;
            ScrollMask.stopScrollCallback = StopScrollMaskCallback;
        }

        initStartIndex = initIndex;
        // Centering waits 0.2 s inside CenterDelay, after the one-frame wait of the scaling
        // coroutine.
        StartCoroutine(CenterDelay());
    }

    // Use this for initialization
    void Start()
    {

    }

    /// <summary>
    /// A release while the view still reports a mouse drag is ignored; otherwise the nearest entry
    /// snaps with zero duration and its value goes to the callback.
    /// </summary>
    private void OnFingerUp() {
        if (ScrollBottom.isMouseDraging) {
            return;
        }
        returnValue = RePositionNow(0f);

        if (actionNotice != null)
        {
            actionNotice(returnValue);
        }
    }

    private IEnumerator CenterDelay()
    {
        yield return new WaitForSeconds(0.2f);

        ChildOnCenter(initStartIndex);
        if (scrollbar != null)
            UpdateArrows(scrollbar.value);

        // Spacing between the first two numbered texts in world units; needs at least two entries.
        if (scrollTextList.Count > 1)
            deltaDis = Mathf.Abs(scrollTextList[0].transform.position.y - scrollTextList[1].transform.position.y);

        yield return new WaitForSeconds(0.5f);
    }

    private IEnumerator SetTextScale()
    {
        yield return null;
        for (int i = 0; i < scrollTextList.Count; i++)
        {
            float r = Vector3.Distance(scrollTextList[i].transform.position, overMask.position);
            deltaDur = Mathf.Abs(r);
            // Scale falls linearly with distance: 10 texts, itemHeight 100, scaleDelta 100 and a
            // distance of 2 give (1 - 2 / 1000 * 100) * scaleAll = 0.8 * scaleAll.
            scaleWeight = (1 + -deltaDur / (scrollTextList.Count * itemHeight) * scaleDelta) * scaleAll;
            scrollTextList[i].transform.localScale = Vector3.one * scaleWeight;
            overTextList[i].transform.localScale = Vector3.one * scaleWeight;
        }
        // Baseline for the vibration step check in Update.
        tempContentPos = ScrollBottom.content.position.y;

        isInitFnish = true;
    }



    private void Update()
    {
        //当物体滑动的时候,
        //当物体偏移达到一定量的时候, 触发震动效果
        if (ScrollBottom.isDraging || ScrollMask.isDraging) {
            // Each 0.39 units of content travel since the last vibration triggers one and resets
            // the baseline, so vibration follows distance rather than frames.
            if (Mathf.Abs(tempContentPos - ScrollBottom.content.position.y) >= 0.39f) {
                if (isForceShowArrow) {
                    isForceShowArrow = false;
                }  
                tempContentPos = ScrollBottom.content.position.y;
                DeviceInfo.Vibrate(shakePhoneTime, shakePhoneAmplitude);
            }
        }
    }

    //更新要不要changeColor
    public void UpdateTextColorAndLine()
    {
        // Boxes below the overMask center turn dark, all others light.
        for (int i = 0, len = boxItemList.Count; i < len; i++)
        {
            float deltaDur = boxItemList[i].transform.position.y - overMask.position.y;
            boxItemList[i].SetItemColor(deltaDur < 0);
        }
    }

    private void SetUpItemColor(bool isdark)
    {
        for (int i = 0, len = boxItemList.Count; i < len; i++)
        {
            float deltaDur = boxItemList[i].transform.position.y - overMask.position.y;
            // Only boxes below the marker change here.
            if (deltaDur < 0)
                boxItemList[i].SetItemColor(isdark);
        }
    }
    private void SetDownItemColor(bool isdark)
    {
        for (int i = 0, len = boxItemList.Count; i < len; i++)
        {
            float deltaDur = boxItemList[i].transform.position.y - overMask.position.y;
            // Boxes at or above the marker, with 0.08 units of tolerance below it, change here.
            if (deltaDur >= -0.08f)
                boxItemList[i].SetItemColor(isdark);
        }
    }

    public void UpdateArrows(float value)
    {
        if (!isInitFnish)
            return;

        if (!isForceShowArrow) {
            // value is the scrollbar position: the up arrow shows at 0.98 or more and the down
            // arrow at 0.02 or less; each side changes only when its state flips.
            showUp = value >= 0.98f;
            showDown = value <= 0.02f;

            if (up.gameObject.activeInHierarchy != showUp)
            {
                up.gameObject.SetActive(showUp);
                upDark.SetActive(showUp);
                SetUpItemColor(showUp);
            }

            if (down.gameObject.activeInHierarchy != showDown)
            {
                down.gameObject.SetActive(showDown);
                downDark.gameObject.SetActive(showDown);
                SetDownItemColor(showDown);
            }
        }
        // Text scaling runs on every call, even while arrows are forced.
        for (int i = 0; i < scrollTextList.Count; i++)
        {
            float r = Vector3.Distance(scrollTextList[i].transform.position, overMask.position);
            deltaDur = Mathf.Abs(r);
            scaleWeight = (1 + -deltaDur / (scrollTextList.Count * itemHeight) * scaleDelta) * scaleAll;
            scrollTextList[i].transform.localScale = Vector3.one * scaleWeight;
            overTextList[i].transform.localScale = Vector3.one * scaleWeight;
        }
    }

    //恢复当前物品位置至居中, 并发送回调
    private void StopScrollCallback(GameObject go)
    {
        // Starting at 200 caps the search: a text farther than 200 units is never chosen, and if
        // none is closer index stays 0.
        float dis = 200, tempDis = 0;
        int index = 0;
        for (int i = 0; i < scrollTextList.Count; i++)
        {
            tempDis = scrollTextList[i].transform.position.y - overMask.position.y;
            if (Mathf.Abs(tempDis) < Mathf.Abs(dis))
            {
                dis = tempDis;
                index = i;
            }
        }

        float resetY = ScrollBottom.content.position.y;
        // Shifting the content by -dis puts the chosen text on the marker's y over rePosTime
        // seconds.
        float toY = resetY - dis;
        DOVirtual.Float(resetY, toY, rePosTime, (num) =>
        {
            ScrollBottom.content.position = new Vector3(ScrollBottom.content.position.x, num, ScrollBottom.content.position.z);
        });
        DeviceInfo.Vibrate(shakePhoneTime, shakePhoneAmplitude);
        // If the text does not parse, TryParse sets returnValue to 0 and no callback is sent.
        if (int.TryParse(scrollTextList[index].text, out returnValue))
        {
            if (actionNotice != null)
            {
                actionNotice(returnValue);
            }
        }
    }
    /// <summary>
    /// Same snap as StopScrollCallback, applied to the overlay view and its texts.
    /// </summary>
    private void StopScrollMaskCallback(GameObject go)
    {
        float dis = 200, tempDis = 0;
        int index = 0;
        for (int i = 0; i < overTextList.Count; i++)
        {
            tempDis = overTextList[i].transform.position.y - overMask.position.y;
            if (Mathf.Abs(tempDis) < Mathf.Abs(dis))
            {
                dis = tempDis;
                index = i;
            }
        }

        float resetY = ScrollMask.content.position.y;
        float toY = resetY - dis;
        DOVirtual.Float(resetY, toY, rePosTime, (num) =>
        {
            ScrollMask.content.position = new Vector3(ScrollMask.content.position.x, num, ScrollMask.content.position.z);
        });
        DeviceInfo.Vibrate(shakePhoneTime, shakePhoneAmplitude);
        if (int.TryParse(overTextList[index].text, out returnValue))
        {
            if (actionNotice != null)
            {
                actionNotice(returnValue);
            }
        }
    }

    public int ChildOnCenter(int index)
    {
        // An out-of-range index leaves the view unmoved and returns the last selected value.
        if (index < 0 || index >= scrollTextList.Count)
            return returnValue;

        float dis = scrollTextList[index].transform.position.y - overMask.position.y;
        float curY = ScrollBottom.content.position.y;
        float toY = curY - dis;
        DOVirtual.Float(curY, toY, rePosTime, (num) =>
        {
            ScrollBottom.content.position = new Vector3(ScrollBottom.content.position.x, num, ScrollBottom.content.position.z);
        });

        // A text that fails to parse leaves returnValue at 0, which is still returned.
        if (int.TryParse(scrollTextList[index].text, out returnValue))
        {
            return returnValue;
        }

        return returnValue;
    }


    /// <summary>
    /// Like StopScrollCallback but with a caller-chosen tween duration, no vibration and no
    /// callback; returns the nearest text's value.
    /// </summary>
    public int RePositionNow(float time)
    {
        float dis = 200, tempDis = 0;
        int index = 0;
        for (int i = 0; i < scrollTextList.Count; i++)
        {
            tempDis = scrollTextList[i].transform.position.y - overMask.position.y;
            if (Mathf.Abs(tempDis) < Mathf.Abs(dis))
            {
                dis = tempDis;
                index = i;
            }
        }

        float resetY = ScrollBottom.content.position.y;
        float toY = resetY - dis;
        DOVirtual.Float(resetY, toY, time, (num) =>
        {
            ScrollBottom.content.position = new Vector3(ScrollBottom.content.position.x, num, ScrollBottom.content.position.z);
        });
        if (int.TryParse(scrollTextList[index].text, out returnValue))
        {  
        }

        return returnValue;
    }
    

    public void ShowRedArrow(bool isUpArrow) {
        // Shows exactly one arrow with its dark twin and keeps UpdateArrows from changing them
        // until the next drag step clears the flag.
        isForceShowArrow = true;
        up.gameObject.SetActive(isUpArrow);
        upDark.SetActive(isUpArrow);
        SetUpItemColor(!isUpArrow);

        down.gameObject.SetActive(!isUpArrow);
        downDark.SetActive(!isUpArrow);
        SetDownItemColor(isUpArrow);
    }

    public void HideAllArrow() {
        up.gameObject.SetActive(false);
        down.gameObject.SetActive(false);
        upDark.SetActive(false);
        downDark.SetActive(false);
        SetUpItemColor(false);
        SetDownItemColor(false);
    }

    public void ShowAllArrow() { 
        up.gameObject.SetActive(true);
        down.gameObject.SetActive(true);
        upDark.SetActive(true);
        downDark.SetActive(true);
        SetUpItemColor(true);
        SetDownItemColor(true);
    }

    /// <summary>
    /// True when some numbered text sits within 0.07 units of the marker's y.
    /// </summary>
    public bool CheckIsResOnCenter() {
        
        float dis = 0.0f;
        for (int i = 0, len = scrollTextList.Count; i < len; i++)
        {
            dis = scrollTextList[i].transform.position.y - overMask.position.y;
            if (Mathf.Abs(dis) < 0.07f) {
                return true;
            }
        }

        return false;
    
    }
}
