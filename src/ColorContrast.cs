/*
 * Gives a group of UI graphics a pressed look and a grayed-out state through material properties.
 * On first use, each child Graphic whose material has _ShowGray gets its own material copy, cached
 * by GameObject instance ID. OnDown sets _Rate to downValue at once, OnUp and OnEnable tween it
 * back to 0 over time, and SetShowState writes _ShowGray. Exceptions from material access are
 * swallowed per graphic.
 */
using DG.Tweening;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ColorContrast : UIEffectShow
{
    /// <summary>
    /// Built once by GetmDict; Graphics added as children later are not included.
    /// </summary>
    Dictionary<int, Graphic> mDict;
    private void Awake()
    {
        GetmDict();
    }

    Dictionary<int, Graphic> GetmDict()
    {
        if (mDict != null)
            return mDict;
        mDict = new Dictionary<int, Graphic>();
        Graphic[] arr = GetComponentsInChildren<Graphic>();
        for (int i = 0; i < arr.Length; i++)
        {
            try
            {
                if (arr[i].material.HasProperty("_ShowGray"))
                {
                    var id = arr[i].gameObject.GetInstanceID();

                    // The copy keeps property changes from reaching the shared material used by
                    // other graphics.
                    var obj = GameObject.Instantiate(arr[i].material);

                    arr[i].material = obj;

                    mDict[id] = arr[i];
                }
            }
            catch (System.Exception)
            {

            }
        }

        return mDict;
    }
    public float time = 0.05f;
    public Ease ease = Ease.Linear;
    public float downValue = 0.35f;

    private void OnEnable()
    {
        if (GetmDict() != null)
        {
            foreach (var item in mDict)
            {
                try
                {
                    if (item.Value.material.HasProperty("_Rate"))
                    {
                        // Clears a press effect left over from before the object was disabled.
                        if (item.Value.material.GetFloat("_Rate") != 0)
                        {
                            DOTween.Kill(item.Value);
                            item.Value.material.DOFloat(0, "_Rate", this.time).SetEase(this.ease);
                        }
                    }
                }
                catch (System.Exception)
                {

                }
            }
        }
    }
    /// <summary>
    /// Uses mDict without calling GetmDict, so it relies on Awake having run.
    /// </summary>
    public override void OnDown()
    {
        foreach (var item in mDict)
        {
            DOTween.Kill(item.Value);
            try
            {
                if (item.Value.material.HasProperty("_Rate"))
                {
                    // A zero duration makes the pressed value apply at once.
                    item.Value.material.DOFloat(this.downValue, "_Rate", 0).SetEase(this.ease);
                }
            }
            catch (System.Exception)
            {

            }
        }

    }

    public override void OnUp()
    {
        foreach (var item in mDict)
        {
            DOTween.Kill(item.Value);
            try
            {
                if (item.Value.material.HasProperty("_Rate"))
                {
                    // Only a nonzero rate is tweened back to 0.
                    if (item.Value.material.GetFloat("_Rate") > 0 || item.Value.material.GetFloat("_Rate") < 0)
                    {
                        item.Value.material.DOFloat(0, "_Rate", this.time).SetEase(this.ease);
                    }
                }
            }
            catch (System.Exception)
            {

            }

        }

    }

    public override void SetShowState(bool isShow)
    {
        float fisGray = 0;
        if (!isShow)
        {
            // Hidden sets _ShowGray to 1, shown sets it to 0.
            fisGray = 1;
        }

        this.GetmDict();

        foreach (var item in mDict)
        {
            try
            {
                if (item.Value.material.HasProperty("_ShowGray"))
                {
                    item.Value.material.SetFloat("_ShowGray", fisGray);
                }
            }
            catch (System.Exception)
            {
            }

            item.Value.SetAllDirty();
            // Toggling an active object off and on runs the Graphic's disable and enable handling
            // so it is rebuilt with the new value; inactive objects are left alone.
            if (item.Value.gameObject.activeSelf)
            {
                item.Value.gameObject.SetActive(false);
                item.Value.gameObject.SetActive(true);
            }
        }
    }

}
