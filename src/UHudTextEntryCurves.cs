/*
 * Animates one damage-style HUD entry built from per-character pooled Text objects, with a normal
 * and a critical set of four curves. SetType picks which set drives the animation. SetCustomText
 * spawns and lays out the characters through SetNewText and stamps starttime; SetCustomImage shows
 * only a sprite. Each Update, calculate evaluates the curves on elapsed real time times timeScale:
 * in critical mode each character runs its own staggered copy, otherwise the whole transform
 * moves. Past totalEnd, Delete frees the characters to PoolManager and ends the entry through
 * onDelete, destruction or deactivation.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using System;

public class UHudTextEntryCurves : MonoBehaviour
{
    /// <summary>
    /// SetType treats 1 as the critical set; any other value selects the default set.
    /// </summary>
    int type;    // 1:crite
    float curTime;
    float lastTime;
    float totalEnd;
    float time;
    /// <summary>
    /// Added to the y offset in calculate; set by both content setters.
    /// </summary>
    float basePosY;      // 判断头顶上面单位的高度 不同的动画显示不同的偏移
    /// <summary>
    /// Parallel lists: index i of defPosList and defScaleList holds the layout position and scale
    /// that SetNewText gave damageList[i].
    /// </summary>
    List<Text> damageList = new List<Text>();
    List<Vector3> defPosList = new List<Vector3>();
    List<Vector3> defScaleList = new List<Vector3>();

    #region 曲线
    /// <summary>
    /// 偏移，如果不是这条曲线控制，可以不用费心
    /// </summary>   
    public AnimationCurve offsetCurveX = new AnimationCurve(new Keyframe(0, 0), new Keyframe(1, 0));
    public AnimationCurve offsetCurveY = new AnimationCurve(new Keyframe(0, 0), new Keyframe(1, 50));

    /// <summary>
    /// 透明度，如果不是这条曲线控制，可以不用费心
    /// </summary>
    public AnimationCurve alphaCurve = new AnimationCurve(new Keyframe(0, 1), new Keyframe(1, 1));

    /// <summary>
    /// Scale，如果不是这条曲线控制，可以不用费心
    /// </summary>
    public AnimationCurve scaleCurve = new AnimationCurve(new Keyframe(0, 1), new Keyframe(1, 1));

    /// <summary>
    /// Filled in Awake with the inspector curves in the order offset X, offset Y, alpha, scale;
    /// GetEndTime and SetCurveKayframe use this indexing.
    /// </summary>
    AnimationCurve[] curves = new AnimationCurve[4];

    #endregion

    #region 暴击的曲线
    /// <summary>
    /// 暴击的动画曲线
    /// </summary>
    public AnimationCurve[] curvesCrite = new AnimationCurve[4];
    #endregion

    #region 组件
    /// <summary>
    /// The text component to animate.
    /// </summary>
    public Image image;
    public CanvasGroup LayoutRoot;
    /// <summary>
    /// True while the entry is in use; UHudText pools it once this is false.
    /// </summary>
    [HideInInspector]
    public bool isEntryDelete = true;
    /// <summary>
    /// 父节点
    /// </summary>
    public Transform obj;
    public RectTransform textParent;
    #endregion

    #region 作用于HudTExt组件的属性
    [HideInInspector] // Time when this entry was activated.
    public float starttime;
    [HideInInspector] // Speed at which the entry is animated.
    public float speed;
    [HideInInspector]// Alpha, scale, position ratios for the stock animation (change the above animation curves for custom animation).
    public float xRatio;
    [HideInInspector]
    public float yRatio;
    [HideInInspector]
    public float scaleRatio;
    [HideInInspector]
    public float alphaRatio;
    [HideInInspector]
    public bool canDestroy;

    /// <summary>
    /// Reset to 0 by Update every clearScaleDeltaTime seconds.
    /// </summary>
    [HideInInspector]
    public float scaleCounter;
    [HideInInspector]
    public float TextHeight;//伤害文本高度的偏移

    [HideInInspector]
    public float imageYOffset; //因为伤害文字必须float在伤害数字的顶部，当设置大小改变的时候，image的偏移会变。

    [HideInInspector]
    public Vector2 hudNodeDeltaX = Vector2.zero;
    [HideInInspector]
    public Vector2 hudNodeDeltaY = new Vector2(0, 50);


    [HideInInspector]
    public Vector2 hudImageDeltaY = new Vector2(0, 100);
    #endregion

    #region 伤害文本的特殊处理
    /// <summary>
    ///  create的Text的Path
    /// </summary>
    public string HudTextPath;
    /// <summary>
    /// 创建的图片要偏移
    /// </summary>
    [HideInInspector]
    public float imageHeight;
    /// <summary>
    /// 创建的图片的宽度
    /// </summary>
    [HideInInspector]
    public float imageWidth;

    /// <summary>
    /// 时间放大的倍数。
    /// </summary>
    [HideInInspector]
    public float timeScale = 2;

    /// <summary>
    /// 规定时间后将连击的大小回归1
    /// </summary>
    [HideInInspector]
    public float clearScaleDeltaTime = 5;
    #endregion

    #region 销毁
    /// <summary>
    /// 销毁数字的回掉
    /// </summary>
    public System.Action onDelete;
    #endregion

    /// <summary>
    /// Returns early when the type is unchanged. Value 1 points the four curve fields at
    /// curvesCrite in the same index order, and anything else restores them from curves. totalEnd
    /// is not recomputed, so both sets end at the time found in Awake.
    /// </summary>
    public void SetType(int value)
    {
        if (value == type)
        {
            return;
        }
        type = value;
        if (value == 1)
        {
            offsetCurveX = curvesCrite[0];
            offsetCurveY = curvesCrite[1];
            alphaCurve = curvesCrite[2];
            scaleCurve = curvesCrite[3];
        }
        else
        {
            offsetCurveX = curves[0];
            offsetCurveY = curves[1];
            alphaCurve = curves[2];
            scaleCurve = curves[3];
        }
    }

    /// <summary>
    /// An odd numIndex mirrors basePosX, so alternating calls land on opposite sides. Example:
    /// basePosX 40, imageHeight 10, the default hudImageDeltaY (0, 100) and numIndex 1 give
    /// anchored position (-40, 110).
    /// </summary>
    public void SetCustomImage(Sprite sprite, float size, float basePosX, float basePosY, int numIndex)
    {
        if (textParent != null)
        {
            textParent.gameObject.SetActive(false);
        }
        this.basePosY = basePosY;
        if (numIndex % 2 == 1)
            basePosX = -basePosX;
        if (image != null)
        {
            image.gameObject.SetActive(true);
            image.sprite = sprite;
            image.SetNativeSize();
            image.transform.localScale = new Vector3(size, size, 1);
            image.rectTransform.anchoredPosition = hudImageDeltaY + new Vector2(basePosX, imageHeight);
        }
        starttime = Time.realtimeSinceStartup;
    }

    /// <summary>
    /// Characters are spawned before the textParent check. With the default deltas (0, 0) and (0,
    /// 50), basePosX 30 and numIndex 3 place textParent at (-30, 50). An optional sprite sits above
    /// it by TextHeight times size plus imageYOffset.
    /// </summary>
    public void SetCustomText(string txt, Font font, float size, int numIndex, float basePosX, float basePosY, Sprite sprite)
    {//取代setText，因为没有颜色，大小这些的修改
        this.basePosY = basePosY;
        SetNewText(txt, font);
        if (textParent)
        {
            textParent.gameObject.SetActive(true);
            if (numIndex % 2 == 1)
                basePosX = -basePosX;
            textParent.localScale = new Vector3(size, size, 1);
            textParent.anchoredPosition = new Vector2(basePosX, 0) + hudNodeDeltaX + hudNodeDeltaY;
            if (sprite && image)
            {
                image.gameObject.SetActive(true);
                image.transform.localScale = new Vector3(size, size, 1);
                image.sprite = sprite;
                image.SetNativeSize();
                image.rectTransform.anchoredPosition = textParent.anchoredPosition + new Vector2(0, TextHeight * size + imageYOffset);
            }
            else if (image != null)
            {
                image.gameObject.SetActive(false);
            }
        }
        starttime = Time.realtimeSinceStartup;
    }

    public void setObjActive(bool active)
    {
        if (obj != null)
        {
            obj.gameObject.SetActive(active);
        }
        isEntryDelete = active;
    }

    public void setObjSiblingIndex(int index)
    {
        if (obj != null)
        {
            obj.SetSiblingIndex(index);
        }
    }

    /// <summary>
    /// curTime counts scaled frame time, separate from the real time calculate uses.
    /// </summary>
    void Update()
    {
        calculate();
        curTime += Time.deltaTime;
        if (curTime - lastTime >= clearScaleDeltaTime)
        {
            scaleCounter = 0;
            lastTime = curTime;
        }
    }

    /// <summary>
    /// Characters go back to PoolManager and the three parallel lists are emptied before ending, so
    /// a reused entry starts with no characters. The position is reset so the next run starts from
    /// the origin.
    /// </summary>
    void Delete()
    {
        for (int i = 0; i < damageList.Count; i++)
        {
            PoolManager.Free(damageList[i].gameObject);
        }
        damageList.Clear();
        defPosList.Clear();
        defScaleList.Clear();
        if (onDelete != null)
        {
            onDelete();
        }
        else if (canDestroy)
        {
            Destroy(obj.gameObject);
        }
        else
        {
            setObjActive(false);
        }
        transform.localPosition = Vector3.zero;
    }

    /// <summary>
    /// timestep is elapsed real seconds times timeScale. With the default curves totalEnd is 1 and
    /// timeScale is 2, so the entry lasts about half a second.
    /// </summary>
    void calculate()
    {
        time = Time.realtimeSinceStartup;

        UHudTextEntryCurves entry = this;
        if (entry && entry.obj != null)
        {
            float timestep = (time - entry.starttime) * timeScale;

            float xoffset = offsetCurveX.Evaluate(timestep);
            float yoffset = offsetCurveY.Evaluate(timestep);
            float alpha = alphaCurve.Evaluate(timestep);
            float scale = scaleCurve.Evaluate(timestep);

            if (timestep > totalEnd)
            {
                Delete();
            }
            else
            {

                // Alpha applies to the whole group through the CanvasGroup in both modes.
                if (entry.LayoutRoot != null)
                {
                    entry.LayoutRoot.alpha = alpha * entry.alphaRatio;
                }
                if (type == 1)
                {
                    // Character i starts i fixed timesteps later, so the digits rise one after
                    // another. Example: with fixedDeltaTime 0.02 and timeScale 2, character 3 runs
                    // 0.12 curve time behind character 0. Offsets add to each character's layout
                    // position, and scale multiplies its layout scale.
                    for (int i = 0; i < damageList.Count; i++)
                    {
                        timestep = (time - (entry.starttime + i * Time.fixedDeltaTime)) * timeScale;
                        xoffset = offsetCurveX.Evaluate(timestep);
                        yoffset = offsetCurveY.Evaluate(timestep);
                        scale = scaleCurve.Evaluate(timestep);
                        Vector3 tDelta = new Vector3(xoffset, yoffset + basePosY, 0);
                        damageList[i].rectTransform.anchoredPosition = defPosList[i] + tDelta;
                        damageList[i].rectTransform.localScale = new Vector3(scale * defScaleList[i].x, scale * defScaleList[i].y, scale);
                        // The first character's scale drives the image, which stays above
                        // textParent by TextHeight times scale plus imageYOffset and basePosY.
                        if (i == 0 && image != null)
                        {
                            image.transform.localScale = new Vector3(scale, scale, 1);
                            image.rectTransform.anchoredPosition = textParent.anchoredPosition + new Vector2(0, TextHeight * scale + imageYOffset + basePosY);
                        }
                    }
                }
                else
                {
                    // xRatio and yRatio apply only in this mode.
                    entry.transform.localPosition = new Vector3(xoffset * entry.xRatio, yoffset * entry.yRatio + basePosY, 0);
                    entry.transform.localScale = new Vector3(scale, scale, scale);
                }
            }
        }
    }

    /// <summary>
    /// Runs before any SetType, so curves holds the inspector's default set; totalEnd is the last
    /// key time of whichever of those four ends latest.
    /// </summary>
    void Awake()
    {
        curves[0] = offsetCurveX;
        curves[1] = offsetCurveY;
        curves[2] = alphaCurve;
        curves[3] = scaleCurve;

        Keyframe[] offsetXkeys = offsetCurveX.keys;
        Keyframe[] offsetYkeys = offsetCurveY.keys;
        Keyframe[] alphakeys = alphaCurve.keys;
        Keyframe[] scaleKeys = scaleCurve.keys;

        float endOffsetXtime = offsetXkeys[offsetXkeys.Length - 1].time;
        float endOffsetYtime = offsetYkeys[offsetYkeys.Length - 1].time;
        float endAlphatime = alphakeys[alphakeys.Length - 1].time;
        float endScaletime = scaleKeys[scaleKeys.Length - 1].time;

        totalEnd = Mathf.Max(endScaletime, Mathf.Max(Mathf.Max(endOffsetXtime, endOffsetYtime), endAlphatime));
    }

    /// <summary>
    /// Returns the last key time of the curve at curveIndex, or 0 when the index is outside 0 to 3
    /// or that curve is null.
    /// </summary>
    public float GetEndTime(int curveIndex)
    {
        for (int i = 0, imax = curves.Length; i < imax; ++i)
        {
            if (curveIndex == i && curves[i] != null)
            {
                return curves[i].keys[curves[i].keys.Length - 1].time;
            }
        }
        return 0;
    }

    /// <summary>
    /// Edits the curve held in curves, the default set, even while the critical set is active. A
    /// key at exactly the same time is replaced through MoveKey; otherwise a new key is added.
    /// totalEnd is not updated.
    /// </summary>
    public void SetCurveKayframe(int curveIndex, float time, float value)
    {
        for (int i = 0, imax = curves.Length; i < imax; ++i)
        {
            if (curveIndex == i && curves[i] != null)
            {
                //在i==curveIndex时，重写该曲线的对应点值
                AnimationCurve curve = curves[i];
                bool flag = false;
                for (int j = 0, jmax = curve.keys.Length; j < jmax; ++j)
                {
                    if (curve.keys[j].time == time)
                    {
                        curves[i].MoveKey(j, new Keyframe(time, value));
                        flag = true;
                        break;
                    }
                }
                //当没有对应点时，新增关键点
                if (!flag)
                {
                    curves[i].AddKey(new Keyframe(time, value));
                }
                break;
            }
        }

    }

    /// <summary>
    /// Spawns one pooled Text per character from HudTextPath and lays them left to right, each
    /// advancing x by imageWidth. The first is scaled 1.1 and advances 1.1 times imageWidth, and
    /// from the third on even indices drop 3 units while odd ones rise 3. Example with imageWidth
    /// 20: x is 0, 22, 42 (down 3), then 62 (up 3).
    /// </summary>
    private void SetNewText(string _texts, Font font)
    {
        float tempWidth = 0;
        for (int i = 0; i < _texts.Length; i++)
        {
            GameObject g = PoolManager.SpawnSync(HudTextPath);
            if (textParent && g != null)
            {
                g.SetParent(textParent);
            }
            Text str = null;
            if (g != null)
            {
                str = g.GetComponent<Text>();
            }
            else
                this.Log("StrLog{0} ={1}", g != null, HudTextPath);
            // A character that yields no Text is logged and left out of all three lists, so their
            // indices stay aligned.
            if (str != null)
            {
                str.text = _texts[i].ToString();
                str.font = font;
                damageList.Add(str);
                if (i < 2)
                {
                    if (i == 0)
                    {
                        str.rectTransform.localScale = new Vector3(1.1f, 1.1f, 1);
                        str.rectTransform.anchoredPosition = new Vector2(tempWidth, str.rectTransform.sizeDelta.y);
                        tempWidth += imageWidth * 1.1f;
                    }
                    else
                    {
                        str.rectTransform.anchoredPosition = new Vector2(tempWidth, str.rectTransform.sizeDelta.y);
                        tempWidth += imageWidth;
                    }
                }
                else
                {
                    if (i % 2 == 0)
                    {
                        str.rectTransform.anchoredPosition = new Vector2(tempWidth, str.rectTransform.sizeDelta.y - 3);
                    }
                    else
                    {
                        str.rectTransform.anchoredPosition = new Vector2(tempWidth, str.rectTransform.sizeDelta.y + 3);
                    }
                    tempWidth += imageWidth;
                }
                defPosList.Add(str.rectTransform.anchoredPosition);
                defScaleList.Add(str.rectTransform.localScale);
                str = null;
            }
            else
            {
                this.Log("StrLog{0} ={1}", str != null, _texts[i]);
            }
        }
    }

    /// <summary>
    /// Drops held references when the component is destroyed.
    /// </summary>
    void OnDestroy()
    {
        onDelete = null;
        offsetCurveX = null;
        offsetCurveY = null;
        alphaCurve = null;
        scaleCurve = null;
        curves = null;
        curvesCrite = null;
        damageList = null;
        defPosList = null;
        defScaleList = null;
    }
}
