/*
 * Turns a left mouse click on a Spine UI character into the name of a 2D collider under the
 * pointer and hands that name to renameFunc. It also forwards body and emotion animation requests
 * to PlaySpineAnim and EmotionSpineControl on the same object. Awake runs InitData once to gather
 * the SkeletonGraphic, those two helpers, the UI camera and an empty exclusion list. On each click
 * GetObjectName maps the pointer through the UI camera, collects the Physics2D hits there and
 * picks one name. It then asks UIRaycast whether UI over the point should suppress it, in which
 * case null is passed on.
 */
using System;
using Spine.Unity;
using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// 控制 骨骼的动作
/// </summary>
public class ClikSpineChaniControl : MonoBehaviour, IClear
{
    /// <summary>
    /// 根据点击按钮进行改名操作
    /// </summary>
    public Action<string> renameFunc;
    //spine 游戏obj
    private SkeletonGraphic skeletonGraphic;
    //播放动画
    private PlaySpineAnim playerAnim;
    //表情控制
    private EmotionSpineControl emotionSpineControl;
    //UUID 射线检测 使用单独相机
    private Camera uiCamera;
    //初始容器
    private bool isInit = false;
    //合法的UUID 不放射
    private System.Collections.Generic.List<GameObject> UnedObjectList;

    /// <summary>
    /// 检测mask 默认 weapon
    /// </summary>
    public string checkField = "weapon";
    #region Unity Callback Function

    private void Awake()
    {
        InitData();
    }
    /// <summary>
    /// 初始参数
    /// </summary>
    private void InitData()
    {
        // The flag makes repeated calls, such as the one from InitSpineEmotionTrack, return
        // without replacing the helper references or emptying the exclusion list.
        if (isInit == true) return;
        skeletonGraphic = transform.GetComponent<SkeletonGraphic>();
        playerAnim = transform.gameObject.GetOrAddComponent<PlaySpineAnim>();
        emotionSpineControl = transform.gameObject.GetOrAddComponent<EmotionSpineControl>();
        // The camera is read once here, so UIManager must already hold the UI camera when this
        // component wakes.
        uiCamera = UIManager.uiCamera;
        UnedObjectList = new System.Collections.Generic.List<GameObject>();
        isInit = true;
    }

    private void Update()
    {
        // This runs for every left click anywhere on screen, not only on this character; a click
        // over nothing, or one suppressed by UIRaycast, still calls renameFunc with null.
        if (Input.GetMouseButtonDown(0))
        {
            string currentObjectName = GetObjectName();
            if (renameFunc != null) renameFunc(currentObjectName);
        }

    }

    /// <summary>
    /// 设置动画播放
    /// </summary>
    /// <param name="name">播放名字</param>
    public void SetPlayerSpineName(string name)
    {
        // PlaySpineAnim blends from the clip on track 2 or track 1 if one is there, and otherwise
        // starts the clip on track 0.
        playerAnim.PlayerSpineAnimation(name);
    }
    #endregion
    #region Emotion Function
    /// <summary>
    /// 初始化数据  直接加载spine动画资源
    /// </summary>
    /// <param name="emotionPath">资源路径</param>
    /// <param name="track1Index">TrackIndex1</param>
    /// <param name="track1AniName">TrackIndex1播放动画名称</param>
    /// <param name="track1Alpha">TrackIndex1混合权重</param>
    /// <param name="track1AniLoop">TrackIndex1播放动画循环</param>
    /// <param name="track2Index">TrackIndex12</param>
    /// <param name="track2AniName">TrackIndex12播放动画名称</param>
    /// <param name="track2Alpha">TrackIndex12混合权重</param>
    /// <param name="track2AniLoop">TrackIndex12播放动画循环</param>
    public void InitSpineEmotionTrack(string emotionPath, int track1Index, string track1AniName, float track1Alpha, bool track1AniLoop, int track2Index, string track2AniName, float track2Alpha, bool track2AniLoop)
    {
        // This branch only runs if Awake left the field empty; InitData then returns at once when
        // isInit is already set, so the component added here is the one used.
        if (emotionSpineControl == null)
        {
            Debugger.LogWarning(" Existence Configuration Error Take ScreenPlays Lua . The Spine Not Show On Screen");
            emotionSpineControl = transform.gameObject.GetOrAddComponent<EmotionSpineControl>();
            InitData();
        }
        // All track set-up, including loading the MotionCurve asset from emotionPath, happens in
        // InitTracks; the two emotion calls below do nothing until it has succeeded.
        emotionSpineControl.InitTracks(emotionPath, track1Index, track1AniName, track1Alpha, track1AniLoop, track2Index, track2AniName, track2Alpha, track2AniLoop);
    }

    /// <summary>
    /// 设置表情动画  初始化有效 不可动态更新
    /// </summary>
    /// <param name="name">骨骼动画的名称 对应 表情</param>
    /// <param name="alpha">混合权重</param>
    public void SetPlayerSpineEmotionName(string name, float alpha)
    {
        emotionSpineControl.PlaySpineEmotion(name, alpha);
    }
    /// <summary>
    /// 设置表情动画  初始化有效 不可动态更新  添加了轨道播放 暂时不可 回到 原动画状态
    /// </summary>
    /// <param name="name">骨骼动画的名称 对应 表情</param>
    /// <param name="alpha">混合权重</param>
    public void SetPlayerSpineEmotionStarOtherName(string name, float alpha)
    {
        emotionSpineControl.PlaySpineOtherEmotion(name, alpha);
    }
    #endregion
    #region UUID
    /// <summary>
    /// 添加排除UUID
    /// </summary>
    /// <param name="unedObj"></param>
    public void SetUnedGameObject(GameObject unedObj)
    {
        // Null is ignored, the same object can be added more than once, and UIRaycast compares
        // entries by name, not by reference.
        if (unedObj != null) UnedObjectList.Add(unedObj);
    }
    /// <summary>
    /// 获取对象名称
    /// </summary>
    /// <returns></returns>
    string GetObjectName()
    {
        string name = string.Empty;
        //射线检测
        Vector3 screenPosition = Input.mousePosition;
        // Only x and y of the converted point are used, so the depth it comes back with does not
        // affect the 2D query.
        Vector3 worldPos = uiCamera.ScreenToWorldPoint(screenPosition);

        // 将UI点相应的转为2D点
        var vec2Pos = new Vector2(worldPos.x, worldPos.y);
        // 根据转为的2D点，进行检测，获得某个Collider2D，然后调用输出点击的是哪个Collider2D
        RaycastHit2D[] hitInfo = UnityEngine.Physics2D.RaycastAll(vec2Pos, Vector2.zero);
        // Two or more hits drop colliders named checkField; none left is no hit.
        if (hitInfo.Length >= 2)
        {
            RaycastHit2D[] newHitInfo = new RaycastHit2D[hitInfo.Length];
            int tempLength = 0;
            for (int i = 0; i < hitInfo.Length; i++)
            {
                // Matching is by exact GameObject name, and this filter only runs for two or more
                // hits, so a lone collider named checkField is still returned.
                if (hitInfo[i].collider.gameObject.name.Equals(checkField) == false)
                {
                    newHitInfo[tempLength] = hitInfo[i];
                    tempLength++;
                }
            }
            Array.Resize(ref newHitInfo, tempLength);
            hitInfo = newHitInfo;
        }
        if (hitInfo.Length <= 0)
        {
            return null;
        }
        ///when hit object is single
        if (hitInfo.Length == 1)
        {
            // Even a single clear hit is dropped when UIRaycast reports that the UI under the
            // pointer should suppress it.
            bool isUnedGameObject = UIRaycast();
            if (isUnedGameObject == true) return null;
            return hitInfo[0].collider.gameObject.name;
        }
        ///when hit object is multy
        int ranIndex = RanRandom(0, hitInfo.Length);
        // This keeps an index equal to the length from reaching the array.
        if (ranIndex == hitInfo.Length) ranIndex--;
        RaycastHit2D hit = hitInfo[ranIndex];

        if (hit.collider != null)
        {
            GameObject go = hit.collider.gameObject;
            name = go.name;
        }
        bool isUnedGameObject2 = UIRaycast();
        if (isUnedGameObject2 == true) return null;
        return name;
    }
    /// <summary>
    /// 随机数 [min-max) 左闭右开
    /// </summary>
    /// <param name="min"></param>
    /// <param name="max"></param>
    /// <returns></returns>
    int RanRandom(int min, int max)
    {
        // The bounds are scaled by 1000 before drawing and divided back after. For min 0 and max
        // 3, Next gives 0 to 2999, integer division gives 0, 1 or 2, and subtracting 0.5 then
        // taking the ceiling returns 0, 1 or 2.
        min = min * 1000;
        max = max * 1000;
        System.Random rd = new System.Random();
        int rValue = rd.Next(min, max);
        rValue = (int)System.Math.Ceiling((double)(rValue / 1000 - 0.5f));
        return rValue;
    }
    /// <summary>
    /// 返回true 排除 返回false 不排除
    /// </summary>
    /// <returns></returns>
    bool UIRaycast()
    {
        bool result = false;
        bool resultIn = false;
        // With no active EventSystem nothing is suppressed and false is returned.
        if (EventSystem.current && EventSystem.current.isActiveAndEnabled)
        {
            PointerEventData eventData = new PointerEventData(EventSystem.current);
            eventData.pressPosition = Input.mousePosition;
            eventData.position = Input.mousePosition;
            System.Collections.Generic.List<RaycastResult> list = new System.Collections.Generic.List<RaycastResult>();
            // This collects every UI element under the pointer, as found by the raycasters
            // registered with the EventSystem.
            EventSystem.current.RaycastAll(eventData, list);
            int count = 0;
            if (list.Count >= 1)
            {
                for (int a = 0; a < list.Count; a++)
                {
                    GameObject objSpecial = list[a].gameObject;
                    // Every pairing of a UI hit and an exclusion entry with equal names is
                    // counted, so a name that appears twice in either list adds more than one.
                    for (int b = 0; b < UnedObjectList.Count; b++)
                    {
                        GameObject objTemp = UnedObjectList[b].gameObject;
                        if (objTemp.name.Equals(objSpecial.name))
                        {
                            count++;
                            resultIn = true;
                        }
                    }

                }
            }
            if (resultIn == true)
            {
                result = false;
            }
            // The result ends true when fewer matches were found than there are exclusion entries,
            // or when there are more UI hits than entries. For example, one entry and no UI hits
            // gives count 0, which is below 1, so true is returned; no entries and no UI hits
            // returns false.
            if (count < UnedObjectList.Count)
            {
                result = true;
            }
            if (list.Count > UnedObjectList.Count) result = true;
        }
        return result;
    }
    #endregion

    private void OnDestroy()
    {
        clear();
    }
    #region Clear
    private void clear()
    {
        renameFunc = null;
    }
    /// <summary>
    /// OnDestroy and OnClear share clear. After OnClear, clicks are still raycast but the result
    /// goes to no callback.
    /// </summary>
    public void OnClear(GameObject obj)
    {
        clear();
    }
    #endregion
}
