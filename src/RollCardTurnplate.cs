/*
 * Drives a vertical number wheel built on a scroll view. A fixed pool of item copies is laid out
 * in a column and moved from one end to the other as the content scrolls, so the wheel repeats.
 * Each item shows startValue plus its index times deltaValue. InitInLua stores the settings and
 * builds the pool, and a staged coroutine then scales the labels, centers the chosen item and
 * enables vibration. Stopping a scroll, lifting a finger or calling RePositionNow tweens the
 * content so the item nearest centerObj lands on it; ChildOnCenter and RandomRun target a given
 * index.
 */
using DG.Tweening;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class RollCardTurnplate : MonoBehaviour
{
    //需要从外部加载Prefab
    public ScrollRectMe scrollRect;
    public RectTransform gridRect;
    public RectOffset padding;
    public Vector2 spacing;
    public GameObject prefab;
    public Transform centerObj;

    //可配置
    public int itemCount = 10;
    public float randomMoveSpeed = 40f;

    //inter或者其他传入
    private bool isInitFinish = false;
    /// <summary>
    /// Items are kept in top-to-bottom order; updateListviewPos rotates the list so the first entry
    /// stays the topmost item.
    /// </summary>
    private List<RollCardBoxItem> prefabsList = new List<RollCardBoxItem>();
    private int instantiatCount;
    private float itemHeight;
    /// <summary>
    /// These are the row positions of the top and bottom items. They change by one per moved item
    /// and can go below 0 or past itemCount.
    /// </summary>
    private int upIndex;
    private int botomIndex;
    /// <summary>
    /// oldMoveIndex and postionY are the grid's row index and y at the last scroll event, used to
    /// count rows crossed and to find the direction.
    /// </summary>
    private int oldMoveIndex;
    private float postionY;
    private float scrollRectHeight;
    private float deltaDur;
    private float scaleWeight = 1f;
    public float scaleAll = 1f;
    /// <summary>
    /// This factor multiplies the distance term in SetTextScale.
    /// </summary>
    private float scaleDelta = 100f;
    private int centerIndex;
    private int startValue = 100;
    private int deltaValue = 100;
    /// <summary>
    /// The shake values are passed to DeviceInfo.Vibrate on every step and every stop once start-up
    /// is done.
    /// </summary>
    private long shakeTime = 20;
    private int shakeWeight = 40;
    //外部回调函数
    private System.Action<int> finishMoveCallBack;

    public void InitInLua(int count = 7, int center = 0, int _startValue = 100, int _deltaValue = 100, System.Action<int> action = null, long _shakeTime = 20, int _shakeWeight = 40)
    {
        itemCount = count;
        centerIndex = center;
        finishMoveCallBack = action;
        startValue = _startValue;
        deltaValue = _deltaValue;
        shakeTime = _shakeTime;
        shakeWeight = _shakeWeight;
        // Each call instantiates another itemCount items and appends them to prefabsList without
        // removing earlier ones.
        initScrollview();
    }

    void Start()
    {
        //初始化
        prefab.SetActive(false);
        scrollRectHeight = scrollRect.GetComponent<RectTransform>().sizeDelta.y;
        // Replacing the event drops any listeners set earlier, leaving only OnScrollValueChanged.
        scrollRect.onValueChanged = new ScrollRect.ScrollRectEvent();
        scrollRect.onValueChanged.AddListener(OnScrollValueChanged);


    }
    private void initScrollview()
    {
        // The row pitch is the prefab height plus vertical spacing; for example, 80 plus 20 gives
        // 100, and 7 items make a 700-unit grid.
        itemHeight = prefab.GetComponent<RectTransform>().sizeDelta.y + spacing.y;
        gridRect.SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, itemCount * itemHeight);
        gridRect.transform.localPosition = new Vector3(gridRect.transform.localPosition.x, itemHeight, gridRect.transform.localPosition.z);
        instantiatCount = itemCount;

        for (int i = 0; i < instantiatCount; i++)
        {
            GameObject item = Instantiate(prefab, gridRect.transform);
            item.SetActive(true);

            // Items stack downward from the top at minus i times the row pitch.
            item.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, -i * (itemHeight));
            RollCardBoxItem rollCardBoxItem = item.GetComponent<RollCardBoxItem>();
            // Example: with startValue 100 and deltaValue 100, item 3 shows 400.
            rollCardBoxItem.SetIndexAndValue(i, startValue + i * deltaValue);
            item.name = "item" + i;
            prefabsList.Add(rollCardBoxItem);
        }
        if (scrollRect != null)
        {
            scrollRect.inertiaMaxTime = 0.2f;

            // Stops are reported through StopScrollCallback, and finger release through OnFingerUp
            // when a RollCardBoxMouseAction is on the viewport.
            scrollRect.stopScrollCallback = this.StopScrollCallback;
            RollCardBoxMouseAction rollCardBoxMouseAction = scrollRect.viewport.gameObject.GetComponent<RollCardBoxMouseAction>();
            if (rollCardBoxMouseAction != null)
            {
                rollCardBoxMouseAction.handler = new RollCardBoxMouseAction.Del(OnFingerUp);
            }
        }
        // The bottom item is at row itemCount minus 1, and the starting row index comes from the
        // grid's current y.
        botomIndex = instantiatCount - 1;
        postionY = gridRect.anchoredPosition.y;
        oldMoveIndex = Mathf.FloorToInt(gridRect.anchoredPosition.y / itemHeight);

        StartCoroutine(CenterDelay());
    }
    /// <summary>
    /// The three waits total 0.5 seconds. Labels are scaled first, the configured item is centered
    /// next, and isInitFinish is set last, so the moves made during start-up do not vibrate.
    /// </summary>
    IEnumerator CenterDelay()
    {
        yield return new WaitForSeconds(0.1f);
        //文字颜色以及统一变大
        SetTextScale();

        yield return new WaitForSeconds(0.2f);
        ChildOnCenter(centerIndex);

        yield return new WaitForSeconds(0.2f);

        isInitFinish = true;
    }
    public void RandomRun(int index, float runMaxTime = 4f, System.Action<int> randomCallback = null)
    {
        // An index out of range returns without moving and without calling back.
        if (index < 0 || index >= prefabsList.Count)
        {
            return;
        }
        // Example: with randomMoveSpeed 40 and a drawn runTime of 2.5, the content first moves 100
        // world units up over 2.5 seconds.
        float runTime = Random.Range(0f, runMaxTime);

        float tempDis = randomMoveSpeed * runTime;

        float fromPos = scrollRect.content.position.y;
        float toPos = fromPos + tempDis;

        Tweener twn1 = DOVirtual.Float(fromPos, toPos, runTime, (num) =>
        {
            scrollRect.content.position = new Vector3(scrollRect.content.position.x, num, scrollRect.content.position.z);
        });

        // After the free run, the item showing the requested index is tweened onto centerObj at
        // the same speed. The callback fires as soon as that second tween starts, using the new
        // centerIndex.
        twn1.OnComplete(() =>
        {
            int size = prefabsList.Count;
            for (int i = 0; i < size; i++)
            {
                if (prefabsList[i].GetIndex() == index)
                {
                    tempDis = prefabsList[i].transform.position.y - centerObj.position.y;

                    fromPos = scrollRect.content.position.y;
                    toPos = fromPos - tempDis;

                    Tweener twn2 = DOVirtual.Float(fromPos, toPos, Mathf.Abs(tempDis / randomMoveSpeed), (num) =>
                    {
                        scrollRect.content.position = new Vector3(scrollRect.content.position.x, num, scrollRect.content.position.z);
                    });
                   
                    centerIndex = prefabsList[i].GetIndex();
                }
            }
            postionY = gridRect.anchoredPosition.y;
            oldMoveIndex = Mathf.FloorToInt(gridRect.anchoredPosition.y / itemHeight);
            if (randomCallback != null)
            {
                randomCallback(startValue + centerIndex * deltaValue);
            }
        });

    }
    /// <summary>
    /// The value is returned at once while the 0.1 second tween is still moving the content.
    /// </summary>
    public int ChildOnCenter(int index)
    {
        // An index out of range leaves the wheel still and returns the current center's value.
        if (index < 0 || index >= prefabsList.Count)
        {
            return startValue + centerIndex * deltaValue;
        }
        int size = prefabsList.Count;
        for (int i = 0; i < size; i++)
        {
            if (prefabsList[i].GetIndex() == index)
            {
                float tempDis = prefabsList[i].transform.position.y - centerObj.position.y;
                float fromPos = scrollRect.content.position.y;
                float toPos = fromPos - tempDis;

                DOVirtual.Float(fromPos, toPos, 0.1f, (num) =>
                {
                    scrollRect.content.position = new Vector3(scrollRect.content.position.x, num, scrollRect.content.position.z);
                });
                
                centerIndex = prefabsList[i].GetIndex();
                return startValue + centerIndex * deltaValue;
            }
        }

        // This is reached only when no item currently shows the index, so the tracking state is
        // refreshed without any movement.
        postionY = gridRect.anchoredPosition.y;
        oldMoveIndex = Mathf.FloorToInt(gridRect.anchoredPosition.y / itemHeight);

        return startValue + centerIndex * deltaValue;
    }
    public int RePositionNow(float time)
    {
        // Items more than 200 world units from centerObj are never chosen; if none is closer, item
        // 0 is taken and the content shifts by 200.
        float minDis = 200;
        float tempDis = 0;
        int targetIndex = 0;
        int size = prefabsList.Count;
        for (int i = 0; i < size; i++)
        {
            tempDis = prefabsList[i].transform.position.y - centerObj.position.y;
            // The signed offset of the closest item is kept, so subtracting it moves that item
            // onto the center from either side.
            if (Mathf.Abs(tempDis) < Mathf.Abs(minDis))
            {
                minDis = tempDis;
                targetIndex = i;
            }
        }

        float fromPos = scrollRect.content.position.y;
        float toPos = fromPos - minDis;
        DOVirtual.Float(fromPos, toPos, time, (num) =>
        {
            scrollRect.content.position = new Vector3(scrollRect.content.position.x, num, scrollRect.content.position.z);
        });

        // The tracking state is sampled before the tween has moved the content.
        postionY = gridRect.anchoredPosition.y;
        oldMoveIndex = Mathf.FloorToInt(gridRect.anchoredPosition.y / itemHeight);
        centerIndex = prefabsList[targetIndex].GetIndex();
        return startValue + centerIndex * deltaValue;
    }

    /// <summary>
    /// A release while the ScrollRect still reports dragging is ignored. Otherwise the nearest item
    /// snaps with a tween of zero duration and its value is reported.
    /// </summary>
    private void OnFingerUp()
    {
        if (scrollRect.isMouseDraging)
        {
            return;
        }
        RePositionNow(0);
        if (finishMoveCallBack != null)
        {
            finishMoveCallBack(startValue + centerIndex * deltaValue);
        }
    }
    /// <summary>
    /// This uses the same nearest-item search as RePositionNow with a 0.1 second tween, then
    /// vibrates once start-up is done and reports the value.
    /// </summary>
    private void StopScrollCallback(GameObject go)
    {
        float minDis = 200;
        float tempDis = 0;
        int targetIndex = 0;
        int size = prefabsList.Count;
        for (int i = 0; i < size; i++)
        {
            tempDis = prefabsList[i].transform.position.y - centerObj.position.y;
            if (Mathf.Abs(tempDis) < Mathf.Abs(minDis))
            {
                minDis = tempDis;
                targetIndex = i;
            }
        }

        float fromPos = scrollRect.content.position.y;
        float toPos = fromPos - minDis;
        DOVirtual.Float(fromPos, toPos, 0.1f, (num) =>
        {
            scrollRect.content.position = new Vector3(scrollRect.content.position.x, num, scrollRect.content.position.z);
        });

        centerIndex = prefabsList[targetIndex].GetIndex();

        postionY = gridRect.anchoredPosition.y;
        oldMoveIndex = Mathf.FloorToInt(gridRect.anchoredPosition.y / itemHeight);

        if(isInitFinish)
        {
            DeviceInfo.Vibrate(shakeTime, shakeWeight);
        }

        if (finishMoveCallBack != null)
        {
            finishMoveCallBack(startValue + centerIndex * deltaValue);
        }
        
    }
    private void SetTextScale()
    {
        int size = prefabsList.Count;
        for (int i = 0; i < size; i++)
        {
            float tempDis = Vector3.Distance(prefabsList[i].transform.position, centerObj.position);
            deltaDur = Mathf.Abs(tempDis);
            // Scale falls with world distance from centerObj. With 7 items of pitch 100 the
            // divisor is 700, so distance 0 gives 1.2 and distance 3.5 gives 1.2 minus 0.5, that
            // is 0.7, each then multiplied by scaleAll.
            scaleWeight = (1.2f - deltaDur / (size * itemHeight) * scaleDelta) * scaleAll;

            prefabsList[i].text.transform.localScale = Vector3.one * scaleWeight;
        }
    }
    void OnScrollValueChanged(Vector2 vec)
    {
        //首先算出当前的Y值，如果大于上次的Y值，向上移动，否则向下移动
        float curPosY = gridRect.anchoredPosition.y;
       
        //计算绝对偏移在那里
        int curAbsIndex = Mathf.FloorToInt(gridRect.anchoredPosition.y / itemHeight);

        for (int j = 0; j < Mathf.Abs(curAbsIndex - oldMoveIndex); ++j)
        {
            // The direction comes from comparing with the previous y, and an equal y counts as
            // downward.
            if (curPosY > postionY)
            {
                upIndex++;
                botomIndex++;
                updateListviewPos(true);
            }
            else if (curPosY <= postionY)
            {
                upIndex--;
                botomIndex--;
                updateListviewPos(false);
            }
        }
        
        //文字颜色以及统一变大
        SetTextScale();
       
        oldMoveIndex = curAbsIndex;
        postionY = curPosY;
    }
    private void updateListviewPos(bool isMoveUp)
    {
        int index = 0;
        if (isMoveUp)
        {
            index = 0;
            RollCardBoxItem rookCardBoxItem = prefabsList[index];
            prefabsList.RemoveAt(index);
            prefabsList.Add(rookCardBoxItem);
            // Moving up, the top item goes to the end of the list and is placed at the new bottom
            // row; moving down does the reverse with the top row.
            rookCardBoxItem.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, -botomIndex * itemHeight);

            int value = SetIndexValue(botomIndex);
            rookCardBoxItem.SetIndexAndValue(value, startValue + value * deltaValue);

            
        }
        else
        {
            index = prefabsList.Count - 1;
            RollCardBoxItem rookCardBoxItem = prefabsList[index];

            prefabsList.RemoveAt(index);
            prefabsList.Insert(0, rookCardBoxItem);
            rookCardBoxItem.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, -upIndex * itemHeight);

            int value = SetIndexValue(upIndex);
            rookCardBoxItem.SetIndexAndValue(value, startValue + value * deltaValue);
        }

        // Every moved item vibrates once start-up has finished.
        if(isInitFinish)
        {
            DeviceInfo.Vibrate(shakeTime, shakeWeight);
        }
    }

    private int SetIndexValue(int value)
    {
        // Any row is mapped to 0 through itemCount minus 1 with wrap-around. With 7 items, row 9
        // gives 2, row -2 gives 7 minus 2, that is 5, and row -7 gives 0.
        int tempValue = Mathf.Abs(value) % itemCount;

        if (value < 0 && tempValue != 0)
        {
            tempValue = itemCount - tempValue;
        }
        return tempValue;
    }
    //判断中心是否有部署prefeb
    public bool CheckIsResOnCenter()
    {
        float dis = 0.0f;
        int size = prefabsList.Count;
        for (int i = 0; i < size; i++)
        {
            // This returns true when any item's world y is within 0.1 of centerObj.
            dis = prefabsList[i].transform.position.y - centerObj.position.y;
            if (Mathf.Abs(dis) < 0.1f)
            {
                return true;
            }
        }
        return false;
    }
}
