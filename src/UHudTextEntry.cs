/*
 * Animates one HUD entry each frame from four animation curves and ends it once the longest curve
 * has run out. The content setters choose text or image and place them, while UHudText fills in
 * starttime, speed and the ratios that calculate reads every Update. When the animation ends,
 * Delete hands the entry to the onDelete callback if one is set, otherwise destroys or hides the
 * root obj.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class UHudTextEntry : MonoBehaviour {

    /// <summary>
    /// 偏移，如果不是这条曲线控制，可以不用费心
    /// </summary>   
    public AnimationCurve offsetCurveX = new AnimationCurve(new Keyframe(0, 0), new Keyframe(1, 50));
    public AnimationCurve offsetCurveY = new AnimationCurve(new Keyframe(0, 0), new Keyframe(1, 50));

    /// <summary>
    /// 透明度，如果不是这条曲线控制，可以不用费心
    /// </summary>
    public AnimationCurve alphaCurve = new AnimationCurve(new Keyframe(0, 1), new Keyframe(1, 0));

    /// <summary>
    /// Scale，如果不是这条曲线控制，可以不用费心
    /// </summary>
    public AnimationCurve scaleCurve = new AnimationCurve(new Keyframe(0, 1), new Keyframe(0.25f, 1.5f));

    /// <summary>
    /// The text component to animate.
    /// </summary>
    public Image image;
    public Text text;
    public CanvasGroup LayoutRoot;

    /// <summary>
    /// True while the entry is in use; UHudText pools it once this is false.
    /// </summary>

    [HideInInspector]
    public bool isEntryDelete = true;

    /// <summary>
    /// 父节点
    /// </summary>
    public Transform obj;//根节点

    [HideInInspector] // Time when this entry was activated.
    public float starttime;

    [HideInInspector] // Speed at which the entry is animated.
    public float speed;

    [HideInInspector]// Alpha, scale, position ratios for the stock animation (change the above animation curves for custom animation).
    public float Xratio;

    [HideInInspector]
    public float Yratio;

    [HideInInspector]
    public float Scaleratio;

    [HideInInspector]
    public float Alpharatio;

    [HideInInspector]
    public bool canDestroy;

    public System.Action onDelete;

    /// <summary>
    /// Hides the text and shows the sprite at native size, scaled by size, 60 units above the
    /// entry's origin.
    /// </summary>
    public void SetCustomImage(Sprite sprite, float size)
    {
        if (text != null)
        {
            text.gameObject.SetActive(false);
        }
        if (image != null)
        {
            image.gameObject.SetActive(true);
            image.sprite = sprite;
            image.SetNativeSize();
            image.transform.localScale = new Vector3(size, size, 1);
            image.rectTransform.localPosition = Vector3.up * 60f;
        }
    }

    /// <summary>
    /// num modulo 4 picks a slot: 0 is right 50 and down 5, 1 is left 50 and down 5, 2 is right 50
    /// and down 25, 3 is left 50 and down 25. A random integer from -25 to 24 is added to x.
    /// Example: num 6 gives slot 2, so a random 10 puts the text at (60, -25, 0).
    /// </summary>
    public void SetCustomText(string txt, Font font, float size, int num)//取代setText，因为没有颜色，大小这些的修改 
    {
        if (image != null)
        {
            image.gameObject.SetActive(false);
        }
        if (text != null)
        {
            text.gameObject.SetActive(true);
            Vector3[] pos = new Vector3[4] { Vector3.right * 50, Vector3.left * 50, Vector3.right * 50, Vector3.left * 50 };
            float[] pos1 = new float[4] { 0, 0, 2, 2 };
            text.text = txt;
            text.font = font;
            text.rectTransform.localScale = new Vector3(size, size, 1);
            int tRamdom = UnityEngine.Random.Range(-25, 25);
            text.rectTransform.transform.localPosition = pos[num % 4] + new Vector3(tRamdom, -(pos1[num % 4] * 10 + 5), 0);
        }
    }

    public void setText(string txt)
    {
        if (text != null)
        {
            text.text = txt;
        }
    }

    public void setColor(Color color)
    {
        if (text != null)
        {
            text.color = color;
        }
    }

    public void setSize(int size)
    {
        if (text != null)
        {
            text.fontSize = size;
        }
    }

    /// <summary>
    /// isEntryDelete mirrors the active flag; UHudText.checkList treats false as ready to pool.
    /// </summary>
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

    void Start()
    {

    }

    void Update()
    {
        calculate();
    }

    /// <summary>
    /// A set onDelete wins over canDestroy, so entries built by UHudText always go back through its
    /// Delete.
    /// </summary>
    void Delete()
    {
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
    }

    /// <summary>
    /// timestep is elapsed real seconds times speed, and the entry ends once that passes the last
    /// key time of the longest curve. With the default curves that time is 1, so speed 1 lasts
    /// about a second and speed 2 about half a second. Keys are read every frame, so curve edits
    /// take effect at once.
    /// </summary>
    void calculate()
    {
        float time = Time.realtimeSinceStartup;

        Keyframe[] offsetXkeys = offsetCurveX.keys;
        Keyframe[] offsetYkeys = offsetCurveY.keys;
        Keyframe[] alphakeys = alphaCurve.keys;
        Keyframe[] scaleKeys = scaleCurve.keys;

        float endOffsetXtime = offsetXkeys[offsetXkeys.Length - 1].time;
        float endOffsetYtime = offsetYkeys[offsetYkeys.Length - 1].time;
        float endAlphatime = alphakeys[alphakeys.Length - 1].time;
        float endScaletime = scaleKeys[scaleKeys.Length - 1].time;

        float endtime = Mathf.Max(endScaletime, Mathf.Max(Mathf.Max(endOffsetXtime, endOffsetYtime), endAlphatime));

        UHudTextEntry entry = this;
        if (entry && entry.obj != null)
        {
            float timestep = (time - entry.starttime) * entry.speed;
            float xoffset = offsetCurveX.Evaluate(timestep);
            float yoffset = offsetCurveY.Evaluate(timestep);
            float alpha = alphaCurve.Evaluate(timestep);
            float scale = scaleCurve.Evaluate(timestep);

            if (timestep > endtime)
            {
                Delete();
            }
            else
            {
                // Moves this component's own transform, the prefab instance, relative to obj.
                // Offsets are scaled by Xratio and Yratio, and alpha by Alpharatio before it goes
                // to the text colour and the CanvasGroup.
                entry.transform.localPosition = new Vector3(xoffset * entry.Xratio, yoffset * entry.Yratio, 0);
                entry.transform.localScale = new Vector3(scale, scale, scale);
                entry.text.color = new Color(entry.text.color.r, entry.text.color.g, entry.text.color.b, alpha * entry.Alpharatio);
                if (entry.LayoutRoot != null)
                {
                    entry.LayoutRoot.alpha = alpha * entry.Alpharatio;
                }
            }
        }
    }
}
