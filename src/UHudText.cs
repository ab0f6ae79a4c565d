/*
 * Spawns floating HUD entries (plain text, text with a custom font, or a sprite) from a prefab
 * that carries UHudTextEntry, and either pools or destroys them once their animation ends. Each
 * New* call goes through Create, which reuses a pooled entry or builds a fresh root holding a
 * UUIFollowTarget and a prefab instance. It then fills in the entry's content and animation
 * parameters. mList holds entries in use and mUnused holds pooled ones. Entries return to mUnused
 * through the onDelete callback wired in Create or through the per-frame checkList sweep, and with
 * caching on every new entry re-sorts mList by start time and rewrites sibling indices.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class UHudText : MonoBehaviour {

    /// <summary>
    /// Hud Text prefab. Prefab needs to contain a type of UHudTextEntry script.
    /// </summary>
    public GameObject TextPrefab;

    /// <summary>
    /// HudText的根据对象名
    /// </summary>
    public string uiRootName = "MyHudText";

    /// <summary>
    /// Should the entries be pooled or destroyed after reaching the end of the list?
    /// </summary>
    public bool useCache = true;

    /// <summary>
    /// 子节点跟随单位
    /// </summary>
    public bool uiRootAddFollowTarget = true;

    /// <summary>
    /// 跟随的节点
    /// </summary>
    public Transform FollowTarget = null;

    /// <summary>
    /// 拍该节点的相机
    /// </summary>
    public Camera FollowTargetCamera = null;

    /// <summary>
    /// when target destroy,destroy ui
    /// </summary>
    public bool destroyUIWhenTargetDestroy = false;

    /// <summary>
    /// change ui scale for distance
    /// </summary>
    public bool changeScaleForDistance = false;

    /// <summary>
    /// 不是克隆出来的显示，直接跟随在摄像机下显示
    /// </summary>
    public bool JustCreateFollow = false;

    /// <summary>
    /// 下一次创建UI时是否需要调整兄弟节点顺序
    /// </summary>
    public bool uiRootResetSiblingIndex = false;

    /// <summary>
    /// Created lazily by SetHudTextParent on the first freshly built entry; every root built by
    /// this component is parented under it.
    /// </summary>
    private Transform HudTextParent = null;

    /// <summary>
    /// Entries currently showing; under caching, its order after each sort matches the sibling
    /// order of their roots.
    /// </summary>
    List<UHudTextEntry> mList = new List<UHudTextEntry>();

    /// <summary>
    /// Pool of hidden entries used as a stack: Create takes from the end.
    /// </summary>
    List<UHudTextEntry> mUnused = new List<UHudTextEntry>();

    void Start()
    {
    }

    void Update()
    {
        checkList();
    }

    /// <summary>
    /// Walks backwards so removals do not skip items. Entries whose component or root has been
    /// destroyed are dropped. Live entries whose isEntryDelete is false leave mList and, under
    /// caching, join mUnused; isEntryDelete is false after setObjActive(false). Entries that left
    /// through Delete are already gone from mList and are not seen here.
    /// </summary>
    void checkList()
    {
        for (int i = mList.Count - 1; i >= 0; --i)
        {
            UHudTextEntry entry = mList[i];
            if (entry == null || entry.obj == null)
            {
                if (entry == null)
                {
                    mList.RemoveAt(i);
                }
                else
                {
                    mList.Remove(entry);
                }

            }
            else
            {

                if (!entry.isEntryDelete)
                {
                    mList.Remove(entry);
                    if (useCache)
                    {
                        mUnused.Add(entry);                        
                    }
                }
            }
        }
    }

    /// <summary>
    /// Ascending by starttime, so older entries come first; ties return 0 and List.Sort is
    /// unstable, so equal times may swap places.
    /// </summary>
    static int Comparison(UHudTextEntry a,UHudTextEntry b)
    {
        if (a.starttime < b.starttime)
        {
            return -1;
        }
        else if (a.starttime > b.starttime)
        {
            return 1;
        }
        return 0;
    }

    /// <summary>
    /// A float or int text uses its own ToString, and anything else uses object ToString. A size of
    /// 0 or less keeps the prefab's font size. speed multiplies elapsed time in the entry's
    /// animation, and the four ratios scale its curve outputs.
    /// </summary>
    public void NewText(object text, Color color, int size = 0, float speed = 1, float Xratio = 1, float Yratio = 1, float Scaleratio = 1, float Alpharatio = 1)
    {
        UHudTextEntry entry = Create();

        if (entry == null)
        {
            return;
        }

        string str = string.Empty;
        if (text is float)
        {
            str = ((float)text).ToString();
        }
        else if (text is int)
        {
            str = ((int)text).ToString();
        }
        else
        {
            str = text.ToString();
        }

        entry.canDestroy = !useCache;
        entry.setText(str);
        entry.setColor(color);
        if (size > 0)
        {
            entry.setSize(size);
        }
        // Real time, so the animation keeps running while Time.timeScale is 0.
        entry.starttime = Time.realtimeSinceStartup;
        entry.speed = speed;
        entry.Xratio = Xratio;
        entry.Yratio = Yratio;
        entry.Scaleratio = Scaleratio;
        entry.Alpharatio = Alpharatio;
        // Later siblings draw over earlier ones in Unity UI, so the newest entry ends up on top.
        // Example: entries started at 3.0, 1.0 and 2.0 get sibling indices 2, 0 and 1.
        if (useCache)
        {
            mList.Sort(UHudText.Comparison);
            for (int i = 0, imax = mList.Count; i < imax; ++i)
            {
                mList[i].setObjSiblingIndex(i);
            }
        }
    }

    /// <summary>
    /// Same flow as NewText, but the entry lays out the string with the given font and scale, and
    /// num picks one of four offset slots.
    /// </summary>
    public void NewCustomText(int num, object text, Font font, float size, float speed = 1, float Xratio = 1, float Yratio = 1, float Scaleratio = 1, float Alpharatio = 1)
    {
        UHudTextEntry entry = Create();
        if (entry == null)
        {
            return;
        }
        string str = string.Empty;
        if (text is float)
        {
            str = ((float)text).ToString();
        }
        else if (text is int)
        {
            str = ((int)text).ToString();
        }
        else
        {
            str = text.ToString();
        }

        entry.canDestroy = !useCache;
        entry.SetCustomText(str, font, size, num);
        entry.starttime = Time.realtimeSinceStartup;
        entry.speed = speed;
        entry.Xratio = Xratio;
        entry.Yratio = Yratio;
        entry.Scaleratio = Scaleratio;
        entry.Alpharatio = Alpharatio;
        if (useCache)
        {
            mList.Sort(UHudText.Comparison);
            for (int i = 0, imax = mList.Count; i < imax; ++i)
            {
                mList[i].setObjSiblingIndex(i);
            }
        }
    }

    /// <summary>
    /// Shows a sprite instead of text; size becomes the image's uniform scale.
    /// </summary>
    public void NewCustomImage(Sprite sprite, float speed = 1, float size = 1f, float Xratio = 1, float Yratio = 1, float Scaleratio = 1, float Alpharatio = 1)
    {
        UHudTextEntry entry = Create();
        if (entry == null)
        {
            return;
        }
        entry.canDestroy = !useCache;
        entry.SetCustomImage(sprite, size);
        entry.starttime = Time.realtimeSinceStartup;
        entry.speed = speed;
        entry.Xratio = Xratio;
        entry.Yratio = Yratio;
        entry.Scaleratio = Scaleratio;
        entry.Alpharatio = Alpharatio;
        if (useCache)
        {
            mList.Sort(UHudText.Comparison);
            for (int i = 0, imax = mList.Count; i < imax; ++i)
            {
                mList[i].setObjSiblingIndex(i);
            }
        }
    }

    /// <summary>
    /// Pool path: takes the last pooled entry, reactivates it (which also sets isEntryDelete true)
    /// and puts it back in mList. Fresh path: builds a root named "obj" with a RectTransform and a
    /// UUIFollowTarget configured from this component and UIManager, then parents a prefab instance
    /// under it.
    /// </summary>
    UHudTextEntry Create()
    {
        UHudTextEntry entry = null;
        if (useCache && mUnused.Count > 0)
        {
            entry = mUnused[mUnused.Count - 1];
            mUnused.RemoveAt(mUnused.Count - 1);
            entry.setObjActive(true);
            mList.Add(entry);
        }
        else
        {
            GameObject go = new GameObject("obj");
            RectTransform rt = go.AddComponent<RectTransform>();

            UUIFollowTarget ufollow = go.AddComponent<UUIFollowTarget>();
            ufollow.target = FollowTarget;
            ufollow.targetCamera = FollowTargetCamera;
            ufollow.justCreateFollow = JustCreateFollow;
            ufollow.uiCamera = UIManager.hudCamera;
            ufollow.ui = go.transform;
            ufollow.canvas = UIManager.sceneCanvas;
            ufollow.destroyUIWhenTargetDestroy = destroyUIWhenTargetDestroy;
            ufollow.changeScaleForDistance = changeScaleForDistance;

            // The entry animates this instance's local position, so its motion is relative to the
            // root built above.
            GameObject instance = (GameObject)GameObject.Instantiate(TextPrefab);
            RectTransform instanceRT = instance.GetComponent<RectTransform>();
            instanceRT.anchoredPosition = Vector2.zero;
            instance.transform.SetParent(go.transform);

            if (instance != null)
            {
                entry = instance.GetComponent<UHudTextEntry>();
                entry.obj = go.transform;
                // The lambda captures this entry, so the callback always returns the same entry to
                // this component.
                entry.onDelete += () =>
                {
                    Delete(entry);
                };
                mList.Add(entry);
                SetHudTextParent(go);
            }
        }
        // Runs on both paths, so a reused entry also has its follow component re-initialised
        // before its root is set to (5000, 5000, 0).
        if (entry.obj != null)
        {
            UUIFollowTarget uift = entry.obj.GetComponent<UUIFollowTarget>();
            if (uift)
                uift.Init();
            entry.obj.localPosition = new Vector3(5000, 5000, 0);
        }
        return entry;
    }
    /// <summary>
    /// Reached through the entry's onDelete when its animation ends. Under caching it hides the
    /// root and keeps the entry for reuse; otherwise the whole root, prefab instance included, is
    /// destroyed.
    /// </summary>
    void Delete(UHudTextEntry entry)
    {
        mList.Remove(entry);
        if (useCache)
        {
            mUnused.Add(entry);
            entry.setObjActive(false);
        }
        else
        {
            Destroy(entry.obj.gameObject);
        }
    }
    /// <summary>
    /// Only the first call creates the root, so uiRootResetSiblingIndex is read just then.
    /// SetParent with worldPositionStays false keeps the new root's local values; SetLayerMask runs
    /// on every call.
    /// </summary>
    void SetHudTextParent(GameObject obj)
    {
        if (null == HudTextParent)
        {
            Transform parent = UIManager.sceneRoot.transform;
            Camera uiCamera = UIManager.uiCamera;
            HudTextParent = DUtil.createGameObjects(uiRootName, true);
            if (uiRootResetSiblingIndex)
            {
                UIZOrderForSiblingIndex objs = HudTextParent.parent.GetComponent<UIZOrderForSiblingIndex>();
                if (objs == null)
                {
                    HudTextParent.parent.gameObject.AddComponent<UIZOrderForSiblingIndex>();
                }
            }
        }
        if (null != HudTextParent)
        {
            obj.transform.SetParent(HudTextParent, false);
            UIManager.SetLayerMask(HudTextParent, true);
        }
    }
}
