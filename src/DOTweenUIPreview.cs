using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
#if UNITY_EDITOR
using UnityEditor;
#endif

public class DOTweenUIPreview : MonoBehaviour 
{
    public GameObject uiGo;
    public Dropdown dropDown;
    public List<UIDataContainer> datas;
    public string[] names;
    public int[] indexs;
    public int curIndex;
    public Dictionary<string, List<DOTweenItem>> tweenDic = new Dictionary<string, List<DOTweenItem>>();
    private List<string> playerOrders = new List<string>();
    private List<DOTweenItem> totalTweenItems = new List<DOTweenItem>();

    public Color color = new Color();
    // Start is called before the first frame update
    void Start()
    {
        playerOrders.Clear();
        totalTweenItems.Clear();
        System.GC.Collect();
        InitAnimations();
    }

    public Dictionary<string, List<DOTweenItem>> Init()
    {
        tweenDic = new Dictionary<string, List<DOTweenItem>>();
        playerOrders.Clear();
        totalTweenItems.Clear();
        System.GC.Collect();
        InitAnimations();
        return tweenDic;
    }

    private bool isParentType(UIAnimationAssetData data)
    {
        return data.startType == StartType.Parent;
    }
    private void CreateTweenerItem(string key, UIAnimationAssetData data)
    {
        Transform trans;
        if (data.path.CompareTo("root") == 0)
        {
            trans = uiGo.transform;
        }
        else
        {
            trans = uiGo.transform.Find(data.path);
        }
        Tweener[] tweeners = CreateTweener(trans, data);
        if (tweeners == null)
        {
            return;
        }

        for(int i = 0; i < tweeners.Length; ++i)
        {
            DOTweenItem tweenItem = new DOTweenItem();
            tweenItem.data = data;
            tweenItem.trans = trans;
            tweenItem.tweener = tweeners[i];
            tweenItem.index = i;
            tweenDic[key].Add(tweenItem);

            if(data.animationType == UIAnimationType.Alpha)
            {
                tweenItem.graphics = trans.GetComponentsInChildren<Graphic>(true);
                if (!totalTweenItems.Contains(tweenItem))
                {
                    totalTweenItems.Add(tweenItem);
                }
            }
                
            if (data.startTime > 0)
            {
                tweeners[i].SetDelay(data.startTime).OnPlay(() =>
                {
                });
            }   
        }
    }

    private void SaveTransOriSutatus(DOTweenItem tweenItem)
    {
        if(tweenItem.data.animationType == UIAnimationType.Pos)
        {
            tweenItem.oriVec3 = tweenItem.trans.localPosition + tweenItem.data.startValue;
            tweenItem.endVec3 = tweenItem.trans.localPosition + tweenItem.data.endValue; 
        }
        else if (tweenItem.data.animationType == UIAnimationType.Alpha)
        {
            tweenItem.oriValues = tweenItem.data.startAlpha;
            tweenItem.endValues = tweenItem.data.endAlpha;
        }
        else if (tweenItem.data.animationType == UIAnimationType.Scale)
        {
            tweenItem.oriVec3 = tweenItem.trans.localScale + tweenItem.data.startValue;
            tweenItem.endVec3 = tweenItem.trans.localScale + tweenItem.data.endValue;
        }
        else if (tweenItem.data.animationType == UIAnimationType.Rotation)
        {
            tweenItem.oriVec3 = tweenItem.trans.eulerAngles + tweenItem.data.startValue;
            tweenItem.endVec3 = tweenItem.trans.eulerAngles + tweenItem.data.endValue;
        }
        if (tweenItem.childs.Count > 0)
        {
            foreach (DOTweenItem item in tweenItem.childs)
            {
                if(tweenItem.trans == item.trans)
                {
                    SaveChildTransOriSutatus(tweenItem, item);
                }
                else
                {
                    SaveTransOriSutatus(item);
                }
            }            
        }
    }

    private void SaveChildTransOriSutatus(DOTweenItem parent,  DOTweenItem tweenItem)
    {
        if (tweenItem.data.animationType == UIAnimationType.Pos)
        {
            Vector3 baseVec = parent.data.animationType == UIAnimationType.Pos ? parent.endVec3 : tweenItem.trans.localPosition;
            tweenItem.oriVec3 = baseVec + tweenItem.data.startValue;
            tweenItem.endVec3 = baseVec + tweenItem.data.endValue;
        }
        else if (tweenItem.data.animationType == UIAnimationType.Alpha)
        {
            tweenItem.oriValues = tweenItem.data.startAlpha;
            tweenItem.endValues = tweenItem.data.endAlpha;
        }
        else if (tweenItem.data.animationType == UIAnimationType.Scale)
        {
            Vector3 baseVec = parent.data.animationType == UIAnimationType.Scale ? parent.endVec3 : tweenItem.trans.localScale;
            tweenItem.oriVec3 = baseVec + tweenItem.data.startValue;
            tweenItem.endVec3 = baseVec + tweenItem.data.endValue;
        }
        else if (tweenItem.data.animationType == UIAnimationType.Rotation)
        {
            Vector3 baseVec = parent.data.animationType == UIAnimationType.Rotation ? parent.endVec3 : tweenItem.trans.eulerAngles;
            tweenItem.oriVec3 = baseVec + tweenItem.data.startValue;
            tweenItem.endVec3 = baseVec + tweenItem.data.endValue; ;
        }

        if (tweenItem.childs.Count > 0)
        {
            foreach (DOTweenItem item in tweenItem.childs)
            {
                if (tweenItem.trans == item.trans)
                {
                    SaveChildTransOriSutatus(tweenItem, item);
                }
                else
                {
                    SaveTransOriSutatus(item);
                }
            }
        }
    }

    private void LoadTransOriSutatus(DOTweenItem tweenItem)
    {
        if (tweenItem.data.animationType == UIAnimationType.Pos)
        {
            tweenItem.trans.localPosition = tweenItem.oriVec3;
        }
        else if (tweenItem.data.animationType == UIAnimationType.Alpha)
        {
            for (int i = 0; i < tweenItem.graphics.Length; ++i)
            {
                if (tweenItem.graphics[i] == null)
                {
                    continue;
                }
                color = tweenItem.graphics[i].color;
                color.a = tweenItem.oriValues;
                tweenItem.graphics[i].CrossFadeAlpha(tweenItem.oriValues, 0f, false);
            }
        }
        else if (tweenItem.data.animationType == UIAnimationType.Scale)
        {
            tweenItem.trans.localScale = tweenItem.oriVec3;
        }
        else if (tweenItem.data.animationType == UIAnimationType.Rotation)
        {
            tweenItem.trans.eulerAngles = tweenItem.oriVec3;
        }
    }

    private void ReInitTransInitSutatus(DOTweenItem tweenItem)
    {
        LoadTransOriSutatus(tweenItem);
        if (tweenItem.data.animationType == UIAnimationType.Pos)
        {
            tweenItem.tweener.ChangeStartValue(tweenItem.oriVec3, tweenItem.data.durationTime).ChangeEndValue(tweenItem.endVec3, tweenItem.data.durationTime);
        }
        else if (tweenItem.data.animationType == UIAnimationType.Alpha)
        {
            color = tweenItem.graphics[0].color;
            color.a = tweenItem.endValues;
            tweenItem.tweener.ChangeStartValue(tweenItem.graphics[0].color, tweenItem.data.durationTime).ChangeEndValue(color, tweenItem.data.durationTime);
        }
        else if (tweenItem.data.animationType == UIAnimationType.Scale)
        {
            tweenItem.tweener.ChangeStartValue(tweenItem.oriVec3, tweenItem.data.durationTime).ChangeEndValue(tweenItem.endVec3, tweenItem.data.durationTime);
        }
        else if (tweenItem.data.animationType == UIAnimationType.Rotation)
        {
            tweenItem.tweener.ChangeStartValue(tweenItem.oriVec3, tweenItem.data.durationTime).ChangeEndValue(tweenItem.endVec3, tweenItem.data.durationTime);
        }
    }

    private void ActiveChildStatus(List<DOTweenItem> childs, bool isHide = true, bool isAll = true)
    {
        foreach (DOTweenItem item in childs)
        {
            Graphic[] targetGraphs = item.trans.GetComponentsInChildren<Graphic>(true);
            foreach (Graphic graph in targetGraphs)
            {
                if (graph == null)
                {
                    continue;
                }
                graph.CrossFadeAlpha( isHide ? 0 : 1, 0, false);
            }
            if (isAll)
            {
                ActiveChildStatus(item.childs, isHide, isAll);
            }
        }
    }

    public void Update()
    {
        if (playerOrders.Count == 0)
        {
            return;
        }
        for (int i = 0; i < playerOrders.Count; ++i)
        {
            List<DOTweenItem> items = tweenDic[playerOrders[i]];
            bool isFinished = true;
            for(int j = 0; j < items.Count; ++j)
            {
                if (!items[j].isStarted && !items[j].isCompeleted)
                {
                    items[j].isStarted = true;
                    if (!isParentType(items[j].data))
                    {
                        ReInitTransInitSutatus(items[j]);
                        ActiveChildStatus(items[j].childs);
                        RestartTweener(items[j]);
                    }   
                }
                if (items[j].data.loopNum >= 0 && items[j].data.animationEffect != UIAnimationEffect.PingPong && !items[j].isCompeleted)
                {
                    isFinished = false;
                }
            }
            
            if (isFinished)
            {
                playerOrders.RemoveAt(i);
                i--;
                if(playerOrders.Count > 0)
                {
                    items = tweenDic[playerOrders[0]];
                    for (int j = 0; j < items.Count; ++j)
                    {
                        RestartAniamtion(items[j]);
                    }
                }
            } 
        }
    }

    public void RestartTweener(DOTweenItem item)
    {
        item.tweener.Restart(true);
    }

    public void EditorUpdate()
    {
        Update();
    }
    private void CreatePosTweener(Tweener[] tweener, int index, Transform trans, UIAnimationAssetData data)
    {
        Vector3 targetPos = trans.localPosition;
        tweener[index] = trans.DOLocalMove(targetPos + data.endValue, data.durationTime, false).SetLoops(data.loopNum).SetEase(data.tweenEase).SetAutoKill(false);
    }

    private void CreateAlphaTweener(Tweener[] tweener, int index, Graphic graphic,  Transform trans, UIAnimationAssetData data)
    {
        tweener[index] = graphic.DOFade(data.endAlpha, data.durationTime).SetLoops(data.loopNum).SetEase(data.tweenEase).SetAutoKill(false);
    }

    private void CreateScaleTweener(Tweener[] tweener, int index, Transform trans, UIAnimationAssetData data)
    {
        Vector3 oriScale = trans.localScale;
        tweener[index] = trans.DOScale(oriScale + data.endValue, data.durationTime).SetLoops(data.loopNum).SetEase(data.tweenEase).SetAutoKill(false);
    }

    private void CreateRatationTweener(Tweener[] tweener, int index, Transform trans, UIAnimationAssetData data)
    {
        Vector3 oriRotation = trans.eulerAngles;
        tweener[index] = trans.DORotate(oriRotation + data.endValue, data.durationTime, RotateMode.Fast).SetLoops(data.loopNum).SetEase(data.tweenEase).SetAutoKill(false);
    }
    private Tweener[] CreateTweener(Transform trans, UIAnimationAssetData data)
    {
        Tweener[] tweeners = null;
        RectTransform rectTrans = trans.GetComponent<RectTransform>();
        if (data.animationType == UIAnimationType.Pos)
        {
            tweeners = new Tweener[1];
            CreatePosTweener(tweeners, 0, trans, data);
        }
        else if (data.animationType == UIAnimationType.Alpha)
        {
            Graphic[] graphs = trans.GetComponentsInChildren<Graphic>(true);
            if(graphs.Length > 0)
            {
                tweeners = new Tweener[1];
                CreateAlphaTweener(tweeners, 0, graphs[0], trans, data);
            }   
        }
        else if (data.animationType == UIAnimationType.Scale)
        {
            tweeners = new Tweener[1];
            CreateScaleTweener(tweeners, 0, trans, data);
        }
        else if (data.animationType == UIAnimationType.Rotation)
        {
            tweeners = new Tweener[1];
            CreateRatationTweener(tweeners, 0, trans, data);
        }
        return tweeners;
    }
    private void InitAnimations()
    {
        if(dropDown == null)
        {
            return;
        }
        dropDown.options = new List<Dropdown.OptionData>();
        indexs = new int[datas.Count];
        for (int i = 0; i < datas.Count; ++i)
        {
            string name = names[i];
            StartUIAnimations(i, name);
            Dropdown.OptionData option = new Dropdown.OptionData();
            option.text = name;
            dropDown.options.Add(option);
            indexs[i] = i;
        }
        dropDown.value = 0;
        dropDown.captionText.text = dropDown.options[0].text;
    }

    private float GetParentEndTime(DOTweenItem tweenItem)
    {
        float endTime = tweenItem.data.startTime + tweenItem.data.durationTime;

        if(tweenItem.parent != null)
        {
            endTime += GetParentEndTime(tweenItem.parent);
        }
        return endTime;
    }
    private void ComputeAllItemAlphaStartEndTime(DOTweenItem tweenItem)
    {
        tweenItem.alphaStartTime += tweenItem.data.startTime;
        if (tweenItem.parent != null)
        {
            tweenItem.alphaStartTime += GetParentEndTime(tweenItem.parent);
        }
        tweenItem.alphaEndTime = tweenItem.alphaStartTime + tweenItem.data.durationTime;
    }

    private void DeleteRepeatGraphics(string key, int curIndex, DOTweenItem curItem)
    {

        if (curIndex == 0)
        {
            return;
        }
        for (int i = 0; i < curIndex; ++i)
        { 
            DOTweenItem tweenItem = tweenDic[key][i];
            if (tweenItem.data.animationType == UIAnimationType.Alpha)
            {
                //先判断时间有没有交叉
                if(tweenItem.alphaStartTime < curItem.alphaEndTime && tweenItem.alphaEndTime > curItem.alphaStartTime  )
                {
                    //再判断有没有重复的图片组件
                    for(int j = 0; j < curItem.graphics.Length; ++j)
                    {
                        for(int k = 0; k < tweenItem.graphics.Length; ++k)
                        {
                            //第一个图片组件是代表组件自身的
                            if (k == 0)
                            {
                                continue;
                            }
                            if(tweenItem.graphics[k] == curItem.graphics[j])
                            {
                                //相同则把更改过后的delete掉
                                tweenItem.graphics[k] = null;
                            }
                        }
                    }
                }   
            }
        }
    }

    public void StartUIAnimations(int index, string key)
    {
        if (!tweenDic.ContainsKey(key))
        {
            List<DOTweenItem> items = new List<DOTweenItem>();
            tweenDic.Add(key, items);
        }
        foreach (UIAnimationAssetData data in datas[index].datas)
        {
            CreateTweenerItem(key, data);
        }
        Dictionary<int, List<DOTweenItem>> parentDic = new Dictionary<int, List<DOTweenItem>>();
        foreach (var item in tweenDic[key])
        {
            item.tweener.Pause();
            if (item.data.parentId > 0 )
            {
                List<DOTweenItem> childItems = null;
                if (!parentDic.ContainsKey(item.data.parentId))
                {
                    childItems = new List<DOTweenItem>();
                    parentDic.Add(item.data.parentId, childItems);
                }
                else
                {
                    childItems = parentDic[item.data.parentId];
                }
                childItems.Add(item);
            }  
        }

        for(int i = 0; i < tweenDic[key].Count; ++i)
        {
            DOTweenItem item = tweenDic[key][i];
            if (item.data.loopNum >= 0 && parentDic.ContainsKey( item.data.id))
            {
                foreach(DOTweenItem childItem in parentDic[item.data.id])
                {
                    item.childs.Add(childItem);
                    childItem.parent = item;
                }   
            }
        }

        for (int i = 0; i < tweenDic[key].Count; ++i)
        {
            DOTweenItem item = tweenDic[key][i];
            if(item.data.parentId == 0)
            {
                SaveTransOriSutatus(item);
            }      
            if (item.data.animationType == UIAnimationType.Alpha)
            {
                ComputeAllItemAlphaStartEndTime(item);
                DeleteRepeatGraphics(key, i, item);
            }
                
            item.tweener.OnPlay(() =>
            {
                if (item.data.animationType == UIAnimationType.Alpha)
                {
                    item.curTime = 0;
                    for (int j = 0; j < item.graphics.Length; ++j)
                    {
                        if(item.graphics[j] == null)
                        {
                            continue;
                        }
                        item.graphics[j].CrossFadeAlpha(item.endValues, item.data.durationTime, false);
                    }
                }
            });
  
        }

        for (int i = 0; i < tweenDic[key].Count; ++i)
        {
            DOTweenItem item = tweenDic[key][i];
            if (item.data.loopNum >= 0)
            {
                item.tweener.OnComplete(() =>
                {
                    if (item.data.animationEffect == UIAnimationEffect.PingPong)
                    {
                        if (item.data.animationType == UIAnimationType.Pos || item.data.animationType == UIAnimationType.Scale || item.data.animationType == UIAnimationType.Rotation)
                        {
                            Vector3 temp = item.oriVec3;
                            item.oriVec3 = item.endVec3;
                            item.endVec3 = temp;
                            item.tweener.ChangeStartValue(item.oriVec3, item.data.durationTime).ChangeEndValue(item.endVec3, item.data.durationTime);
                            item.tweener.Restart(true);
                        }
                        else if (item.data.animationType == UIAnimationType.Alpha)
                        {
                            float tempVal = item.oriValues;
                            item.oriValues = item.endValues;
                            item.endValues = tempVal;
                            Color startColor = item.graphics[0].color;
                            startColor.a = item.oriValues;
                            Color endColor = startColor;
                            endColor.a = item.endValues;
                            item.tweener.ChangeStartValue(startColor, item.data.durationTime).ChangeEndValue(endColor, item.data.durationTime);
                            item.tweener.Restart(true);
                        }
                    }
                    else
                    {
                        item.isCompeleted = true;
                        foreach (DOTweenItem childItem in item.childs)
                        {
                            ReInitTransInitSutatus(childItem);
                            RestartTweener(childItem);
                        }
                    }
                });
            }
            
        }

    }

    public void RestartAniamtion(DOTweenItem item)
    {
        item.isStarted = false;
        item.isCompeleted = false;
        ReInitTransInitSutatus(item);
    }

    public void PlayAnimation()
    {
        string name = dropDown.options[dropDown.value].text;
        if (!tweenDic.ContainsKey(name))
        {
            return;
        }
        if (playerOrders.Count == 0)
        {
            List<DOTweenItem> items = tweenDic[name];
            for (int j = 0; j < items.Count; ++j)
            {
                RestartAniamtion(items[j]);
            }
        }
        playerOrders.Add(name);
    }

    public void PlayAnimationEditor()
    {
        string name = names[curIndex];
        if (!tweenDic.ContainsKey(name))
        {
            return;
        }
        if (playerOrders.Count == 0)
        {
            List<DOTweenItem> items = tweenDic[name];
            for (int j = 0; j < items.Count; ++j)
            {
                RestartAniamtion(items[j]);
            }
        }
        playerOrders.Add(name);
    }
}
