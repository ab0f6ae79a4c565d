/*
 * Drives a character's Animator and a separate Spine skeleton by hand. InitData disables both
 * components. Each frame, Update measures elapsed Time.time, starts at most one queued animation
 * request, and advances the Animator and the Spine skeleton by the same scaled delta through
 * UpdateAnim. When a non-looping state ends, the time that ran past its end is held back from
 * Spine and kept in leftTime, so the next clip started can take it up; the one-shot completion
 * callback then fires. Clip lengths, attack-event timings and damaged-clip data are read once at
 * init from the controller and a JSON TextAsset, and clear releases the Spine object and its
 * render slot.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using Spine.Unity;
using System.Collections;

public class AnimationControll : MonoBehaviour, IClear
{
    #region 数据

    /// <summary>
    /// 初始化是否完成
    /// </summary>
    private bool initFinish = false;

    /// <summary>
    /// animator       
    /// </summary>
    private Animator animator;

    /// <summary>
    /// cMaterial      
    /// </summary>
    private Material cMaterial;

    /// <summary>
    /// vStr           
    /// </summary>
    private string currTriggerName = string.Empty;

    /// <summary>
    /// currAnimation  循环的时候需要
    /// </summary>
    private AnimationClip currAnimation;

    /// <summary>
    /// FIFO of requests from SetAnimation; Update starts only the first entry each frame, so three
    /// requests made in one frame take three frames to apply.
    /// </summary>
    private List<AnimationData> animationCache = new List<AnimationData>();

    /// <summary>
    /// aData          
    /// </summary>
    private IDictionary aData;

    /// <summary>
    /// sizeX          
    /// </summary>
    private int sizeX = 0;


    private int sizeY = 0;

    /// <summary>
    /// animaIndex     
    /// </summary>
    private int animaIndex = 0;

    /// <summary>
    /// allMaterials   
    /// </summary>
    private List<Material> allMaterials = null;

    /// <summary>
    /// _Speed         
    /// </summary>
    private float _Speed = 1;

    /// <summary>
    /// Freeze request from FrozeAnima; __SetPause copies it into Pause each frame unless a skill is
    /// playing.
    /// </summary>
    private bool needFroze = false;

    /// <summary>
    /// Dictionary     
    /// </summary>
    private Dictionary<string, string> triggerMap = new Dictionary<string, string>();

    private List<string> registerAct = new List<string>();

    private Dictionary<int, string> dicStringHash = new Dictionary<int, string>();

    /// <summary>
    /// When non-zero at enable time, OnEnable replays this Animator state at animatorNormalizedTime
    /// and then zeroes it, so the restore happens once.
    /// </summary>
    private int animatorNameHash = 0;

    private float animatorNormalizedTime = 0;

    #endregion

    #region 属性

    /// <summary>
    /// Fetches the Animator on this GameObject the first time it is read while the field is null.
    /// </summary>
    public Animator Animator
    {
        get
        {
            if (animator == null)
            {
                animator = transform.GetComponent<Animator>();
            }
            return animator;
        }
        set
        {
            animator = value;
        }
    }

    public bool Pause
    {
        get
        {
            return _Pause;
        }
        set
        {
            _Pause = value;
        }
    }

    public float Speed
    {
        get
        {
            return _Speed;
        }
        set
        {
            _Speed = value;
        }
    }
    #endregion

    #region 初始化
    public void Start()
    {
        InitData();
    }
    /// <summary>
    /// Advancing time is ignored until InitData has run; speed chooses whether deltaTime is scaled
    /// by _Speed.
    /// </summary>
    public void AnimationUpdate(float deltaTime, bool speed)
    {
        if (!initFinish)
        {
            return;
        }

        UpdateAnim(deltaTime, speed);
    }


    /// <summary>
    /// Lengths of the last loaded clips whose names contain blink or resume; they stay 0 when no
    /// such clip is listed in actionInfo.
    /// </summary>
    private float blinkTime = 0;
    private float resumeTime = 0;
    /// <summary>
    /// Count that came with the current request; it is handed back unchanged to the onStart and
    /// completion callbacks.
    /// </summary>
    private int curAnimationCount = 0;


    /// <summary>
    /// Advances the Animator by the accumulated time, then Spine by the same amount minus any
    /// overshoot past the end of a non-looping clip.
    /// </summary>
    public void UpdateAnim(float time, bool speed)
    {
        float t = time;

        AnimatorStateInfo stateInfo = Animator.GetCurrentAnimatorStateInfo(0);
        //播放完毕,不需要加速度
        if (stateInfo.normalizedTime >= 1 && !stateInfo.loop)
        {
            // Returning here also leaves leftTime untouched, so the overshoot recorded on the
            // frame the clip ended survives until ChangeAnimUpdate applies it to the next clip.
            return;
        }

        if (speed)
        {
            // Accumulated rather than assigned; it is zeroed after both updates below and by
            // ChangeAnim.
            updateTime += t * _Speed;
        }
        else
        {
            updateTime += t;
        }

        // The Animator component is disabled, so this manual Update is what moves its state and
        // fires its animation events.
        Animator.Update(updateTime);
        GetCurrData();

        // Read again after the step to see whether this step carried a non-looping state past its
        // end.
        stateInfo = Animator.GetCurrentAnimatorStateInfo(0);

        bool callback = false;
        string clipName = string.Empty;

        // Cleared before each step and set below only when a clip ends and its trigger has an
        // entry in actionsTime.
        leftTime = 0;

        //播放完成
        if (stateInfo.normalizedTime >= 1 && !stateInfo.loop)
        {
            callback = true;
            string vstr = GetCurrentTriggerName();
            if (actionsTime.ContainsKey(vstr))
            {
                ActionClip action = actionsTime[vstr];
                clipName = action.clipName;

                // Overshoot in seconds plus a 0.01 margin: a 2 s clip reaching normalizedTime 1.05
                // gives 0.05 × 2 + 0.01 = 0.11. Without an actionsTime entry, leftTime stays 0 and
                // clipName stays empty.
                leftTime = (stateInfo.normalizedTime - 1) * action.length + 0.01f;
            }
        }

        // Spine is moved only up to the clip's end, and the held-back leftTime is later replayed
        // into the next animation. LateUpdate is called by hand because the SkeletonAnimation
        // component is disabled.
        spine.Update(updateTime - leftTime);
        spine.LateUpdate();

        updateTime = 0;


        ///动画变化回调
        if (callback)
        {
            // Fired after updateTime is reset, so a callback that starts a new animation begins
            // from an empty accumulator.
            AnimaCallBack(clipName);
        }
    }
    #endregion

    private void doUpdate()
    {
    }

    /// <summary>
    /// Update
    /// </summary>
    public void Update_Spine()
    {
        // Looks up this object's entry by renderId; nothing changes when the entry or its render
        // texture is missing.
        var rd = cameraMergeRender.GetRender(renderId);

        if (rd != null && rd.rt != null)
        {
            cMaterial.mainTexture = rd.rt;

            // Only the x and y of offset and scale are replaced, with the rectangle reported for
            // this render.
            Vector2 os = cMaterial.GetTextureOffset("_MainTex");
            os.x = rd.offsetX;
            os.y = rd.offsetY;
            cMaterial.SetTextureOffset("_MainTex", os);

            Vector2 size = cMaterial.GetTextureScale("_MainTex");
            size.x = rd.tilingX;
            size.y = rd.tilingY;
            cMaterial.SetTextureScale("_MainTex", size);
        }
    }

    /// <summary>
    /// Per-frame order: pause flag, one queued animation, elapsed time, animation step, floor
    /// height.
    /// </summary>
    private void Update()
    {
        __SetPause();

        if (animationCache.Count > 0)
        {
            // Copied out because DoAnimation takes it by ref; the entry is removed only after it
            // runs, so a request queued from its callbacks lands behind the rest.
            var nd = animationCache[0];
            DoAnimation(ref nd);

            animationCache.RemoveAt(0);
        }

        // Elapsed time comes from Time.time against the previous frame; InitData sets the first
        // baseline.
        float new_time = Time.time;
        float deltaTime = new_time - time;
        time = new_time;

        if (_Pause)
        {
            // A paused frame still calls UpdateAnim with zero time, so the Animator and Spine are
            // evaluated again without moving.
            deltaTime = 0;
        }

        AnimationUpdate(deltaTime, true);
        SetOffsetFloor();
    }

    private float time;

    /// <summary>
    /// size, pivotX, pivotY, offsetX and high are passed to CameraMergeRender.Add once, in
    /// InitData_Spine; later changes do not reach the registered render.
    /// </summary>
    public float size = 8f;
    public float pivotX = 0.5f;
    public float pivotY = 0.0f;

    public float offsetX = 0;

    public float offsetFloor = 0;
    public float offsetFloorEx = 0;

    public bool isUseConstFloor = true;

    public bool high = false;

    /// <summary>
    /// Sets local y to -cos(root bone x rotation) × (offsetFloor + offsetFloorEx) × localScale.y.
    /// With a sum of 2 and a scale of 1, 0° gives -2, 60° gives -1 and 90° gives 0. Runs only when
    /// the root bone exists and isUseConstFloor is on.
    /// </summary>
    public void SetOffsetFloor()
    {
        if (planeBodyBone && isUseConstFloor)
        {
            float rd = planeBodyBone.rotation.eulerAngles.x;
            float y = -Mathf.Cos((float)(rd / 180 * Math.PI)) * (offsetFloor + offsetFloorEx) * transform.localScale.y;
            Vector3 pos = transform.localPosition;
            pos.y = y;
            transform.localPosition = pos;
        }
    }


    private void LateUpdate()
    {
        doUpdate();
    }


    /// <summary>
    /// InitData       
    /// </summary>
    public void InitData()
    {
        if (initFinish)
        {
            return;
        }

        initFinish = true;

        isUseConstFloor = true;

        InitData_Common();

        InitData_Spine();

        Animator.enabled = false;
        spine.enabled = false;

        // Baseline for the first Update's delta, so the time before init is not applied as one
        // large step.
        time = Time.time;

        LateUpdate();
    }

    /// <summary>
    /// Expects a child named Planebody that has a SkinnedMeshRenderer; the lookups below
    /// dereference both without checks.
    /// </summary>
    private void InitData_Common()
    {
        Transform taf = transform.Find("Planebody");

        allMaterials = new List<Material>();

        SkinnedMeshRenderer sm = taf.GetComponent<SkinnedMeshRenderer>();

        // Edit mode uses the shared material and so creates no instance; play mode uses .material,
        // which gives this renderer its own copy.
        if (!Application.isPlaying)
        {
            cMaterial = sm.sharedMaterial;
            planeBodyBone = sm.rootBone;
        }
        else
        {
            cMaterial = sm.material;
            planeBodyBone = sm.rootBone;
        }

        allMaterials.Add(cMaterial);

        SetOtherPart();

        Animator = transform.GetComponent<Animator>();

        // AlwaysAnimate keeps the Animator evaluating through the manual updates even when its
        // renderers are off screen.
        animator.cullingMode = AnimatorCullingMode.AlwaysAnimate;

        // Records the clip the controller starts in.
        GetCurrData();

        if (actionInfo != null)
        {
            ActionInfo actions = JsonUtility.FromJson<ActionInfo>(actionInfo.text);

            Dictionary<string, AnimationClip> dic = new Dictionary<string, AnimationClip>();

            AnimationClip[] clips = animator.runtimeAnimatorController.animationClips;

            for (int i = 0; i < clips.Length; i++)
            {
                string name = clips[i].name;

                // A clip name maps to its first occurrence, because a controller can list the same
                // clip more than once.
                if (!dic.ContainsKey(name))
                {
                    dic[name] = clips[i];
                }
            }

            List<ActionData> actionDatas = actions.data;

            for (int k = 0; k < actionDatas.Count; k++)
            {
                ActionData ad = actionDatas[k];
                if (dic.ContainsKey(ad.clipName) && dic[ad.clipName] != null)
                {
                    AnimationClip clip = dic[ad.clipName];

                    ActionClip action = new ActionClip();
                    action.clipName = clip.name;
                    action.length = clip.length;

                    // Keyed by the JSON condition, which is the string held in currTriggerName; a
                    // later entry with the same condition overwrites the earlier one.
                    actionsTime[ad.condition] = action;

                    if (clip.name.IndexOf("blink") >= 0)
                    {
                        blinkTime = clip.length;
                    }
                    else if (clip.name.IndexOf("resume") >= 0)
                    {
                        resumeTime = clip.length;
                    }

                    //获得攻击次数和事件时间
                    if (ad.condition.IndexOf("attack") >= 0)
                    {

                        // The first time starts at 100 and the last at 0, so any event narrows
                        // them; with no matching events the record keeps 0 points, 100 and 0.
                        AttackActionData data = new AttackActionData();

                        { //记录时间
                            AnimationEvent[] events = clip.events;
                            for (int i = 0; i < events.Length; i++)
                            {
                                if (events[i].functionName == "Damage_Point" || events[i].functionName == "attack_point")
                                {
                                    if (events[i].time < data.fFirstAttackTime)
                                    {
                                        data.fFirstAttackTime = events[i].time;
                                    }

                                    if (events[i].time > data.fLastAttackTime)
                                    {
                                        data.fLastAttackTime = events[i].time;
                                    }

                                    data.nAttackPoints++;
                                }
                            }
                        }

                        // Expects conditions of the form attack@N: attack@2 gives index 2.
                        // int.Parse throws if the rest is not an integer, and a repeated index
                        // overwrites the earlier record.
                        string strActName = ad.condition.Substring("attack@".Length);
                        int nAttackIndex = int.Parse(strActName);
                        attackData[nAttackIndex] = data;
                    }
                    //特殊处理
                    if (clip.name.Contains("resume"))
                    { resumeTime = clip.length; }
                }
            }
        }


        // Null slots in damagedAnima are skipped, so damagedInfo indices can differ from the
        // array's.
        for (int i = 0; i < damagedAnima.Length; i++)
        {
            if (damagedAnima[i])
            {
                DamageAnimationInfo info = new DamageAnimationInfo();
                {
                    info._name = damagedAnima[i].name;
                    info._length = damagedAnima[i].length;
                }
                damagedInfo.Add(info);
            }
        }
    }
    #region Spine

    private CameraMergeRender cameraMergeRender;

    private int renderId = 0;

    public GameObject SpineObj;

    /// <summary>
    /// The instantiated SpineObj copy is destroyed in clear. The returned renderId is needed both
    /// by Update_Spine and by Remove in clear.
    /// </summary>
    private void InitData_Spine()
    {
        GameObject obj = GameObject.Instantiate(SpineObj);

        spine = obj.GetComponent<SkeletonAnimation>();
        spine.state.bMix = false;

        cameraMergeRender = MonoSingleton<CameraMergeRender>.Instance;

        renderId = cameraMergeRender.Add(this, size, high, pivotX, pivotY, offsetX);

    }

    private void OnDestroy()
    {
    }

    /// <summary>
    /// Number of Damage_Point or attack_point events counted for attack@N, or 0 when that index was
    /// not loaded.
    /// </summary>
    public int GetAllAttackPoints(int nAttackIndex)
    {
        if (attackData.ContainsKey(nAttackIndex))
        {
            return attackData[nAttackIndex].nAttackPoints;
        }
        return 0;
    }

    /// <summary>
    /// Returns 100 for an unknown index, the same value an attack clip with no matching events
    /// keeps.
    /// </summary>
    public float GetFirstAttackShakeTime(int nAttackIndex)
    {
        if (attackData.ContainsKey(nAttackIndex))
        {

            return attackData[nAttackIndex].fFirstAttackTime;
        }
        return 100;
    }

    public float GetLastAttackShakeTime(int nAttackIndex)
    {
        if (attackData.ContainsKey(nAttackIndex))
        {

            return attackData[nAttackIndex].fLastAttackTime;
        }
        return 0;
    }

    public void  RegisterFinishAct(List<string> registerAct)
    {
        this.registerAct = registerAct;
    }

    /// <summary>
    /// Runs InitData if it has not run, then keeps dFunc by reference; its damagePoint and
    /// attackPoint keys receive the animation events.
    /// </summary>
    public void Init(Dictionary<string, Action<string>> dFunc)
    {
        InitData();
        eventList = dFunc;
    }

    #endregion

    #region 公有方法

    /// <summary>
    /// SetOtherPart   
    /// </summary>
    private void SetOtherPart()
    {
        // Only the text before the first '|' of each entry is used as a child path; missing
        // children, renderers or materials are skipped.
        foreach (string sStr in otherPartPath)
        {
            string[] strs = sStr.Split('|');
            Transform target = transform.Find(strs[0]);
            if (target)
            {
                SkinnedMeshRenderer smr = target.GetComponent<SkinnedMeshRenderer>();

                if (smr)
                {
                    Material sm = null;

                    if (!Application.isPlaying)
                    {
                        sm = smr.sharedMaterial;
                    }
                    else
                    {
                        sm = smr.material;
                    }


                    if (sm)
                    {
                        allMaterials.Add(sm);
                    }
                }
            }
        }
    }

    /// <summary>
    /// OnEnable       
    /// </summary>
    private void OnEnable()
    {
        if (animator && animatorNameHash != 0)
        {
            Animator.Play((int)animatorNameHash, 0, animatorNormalizedTime);
            animatorNameHash = 0;
        }
    }

    private void OnDisable()
    {
    }

    /// <summary>
    /// GetCurrData    
    /// </summary>
    private void GetCurrData()
    {
        AnimatorClipInfo[] current = Animator.GetCurrentAnimatorClipInfo(0);
        if (current.Length == 0)
        {
            return;
        }

        AnimationClip curClip = current[0].clip;
        if (currAnimation != curClip)
        {
            currAnimation = curClip;
        }
    }
    #endregion

    #region 动画切换

    /// <summary>
    /// currTriggerName名字更改
    /// </summary>
    private void ChangeAnim()
    {
        // Update(0) makes the trigger take effect at once, so DoAnimation's onStart reads the new
        // clip. Every trigger containing damaged plays the Spine animation named damaged.
        string name = currTriggerName;
        updateTime = 0;
        Animator.SetTrigger(name);
        Animator.Update(0);
        if (name.IndexOf("damaged") >= 0)
        {
            name = "damaged";
        }

        spine.SetAnimation(name, true);

        spine.Update(0);
    }

    private void ChangeAnimUpdate()
    {
        if (leftTime > 0)
        {
            UpdateAnim(leftTime, false);
        }
    }

    /// <summary>
    /// onStart runs after the trigger is applied but before ChangeAnimUpdate replays any
    /// carried-over time.
    /// </summary>
    private void DoAnimation(ref AnimationData ad)
    {
        currTriggerName = ad._animaName;
        callBackName = string.Empty;
        callBack = ad._callBack;
        curAnimationCount = ad._animationCount;
        ChangeAnim();
        if (ad._onStart != null)
        {

            AnimatorStateInfo stateInfo = Animator.GetCurrentAnimatorStateInfo(0);
            AnimatorClipInfo[] animatorInfo = Animator.GetCurrentAnimatorClipInfo(0);
            // Takes the first clip of layer 0, so at least one clip must be playing there.
            string clipName = animatorInfo[0].clip.name;
            ad._onStart(ad._animationCount, clipName);
        }
        ChangeAnimUpdate();
    }

    /// <summary>
    /// 外部动画调用
    /// </summary>
    /// <param name="animaName"></param>
    /// <param name="repeat"></param>
    public void SetAnimation(string animaName = "", bool repeat = false, Action<int, string> callBack = null, int animationCount = 0, Action<int, string> onStart = null)
    {
        // An empty name does nothing. A name equal to the current trigger is dropped unless repeat
        // is set, but only once a current clip is known, and requests still in the queue are not
        // checked. Any name containing damaged is replaced by damageUsedTriggerName before
        // queuing.
        if (!string.IsNullOrEmpty(animaName))
        {
            if (currAnimation != null && currTriggerName == animaName && !repeat)
            {
                return;
            }

            if (animaName.IndexOf("damaged") >= 0)
            {
                animaName = damageUsedTriggerName;
            }


            animationCache.Add(new AnimationData(animaName, repeat, callBack, animationCount, onStart));
        }

    }

    /// <summary>
    /// SetAnimation   动画
    /// </summary>
    /// <param name="animaName">动画名称</param>
    /// <param name="repeat">是否循环</param>
    /// <param name="callBack">回调</param>
    public void SetAnimationImm(string animaName = "", bool repeat = false, Action<int, string> callBack = null)
    {
        // Skips the queue, the duplicate check and the damaged substitution; the request applies
        // at once with a count of 0.
        if (!string.IsNullOrEmpty(animaName))
        {
            currTriggerName = animaName;
            callBackName = string.Empty;
            this.callBack = callBack;
            curAnimationCount = 0;
            ChangeAnim();
            ChangeAnimUpdate();
        }

    }
    #endregion

    #region 事件回调

    private Dictionary<string, Action<string>> eventList = null;

    public Action<string> animationCallBack = null;

    private Action<int, string> callBack = null;

    /// <summary>
    /// A null eventList or an unknown key does nothing.
    /// </summary>
    private void GetEvent(string str, string percent)
    {
        Action<string> action = null;
        if (eventList != null)
        {
            eventList.TryGetValue(str, out action);
            if (action != null)
            {
                action(percent);
            }
        }
    }

    /// <summary>
    /// Receivers for animation events named Damage_Point and attack_point, forwarded under
    /// damagePoint and attackPoint with the event's string argument.
    /// </summary>
    private void Damage_Point(string percent)
    {
        GetEvent("damagePoint", percent);
    }

    private void attack_point(string percent)
    {
        GetEvent("attackPoint", percent);
    }

    /// <summary>
    /// callBack is cleared before it is invoked, so it fires once per request and may set a new
    /// one; animationCallBack stays set and fires on every finish.
    /// </summary>
    private void AnimaCallBack(string clipName)
    {
        if (animationCallBack != null)
        {
            animationCallBack(callBackName);
        }

        if (callBack != null)
        {
            Action<int, string> callBack2 = callBack;
            callBack = null;
            callBack2(curAnimationCount, clipName);
        }
    }

    public AnimationClip GetCurrAnima()
    {
        return currAnimation;
    }

    #endregion

    #region 公开方法

    public void SetSpeed(float speed)
    {
        _Speed = speed;
    }

    public void FrozeAnima(bool b)
    {
        needFroze = b;
    }

    private void __SetPause()
    {
        // While a skill plays, Pause keeps whatever value it had.
        if (BattleRoot.isPlaySkill)
        {
            return;
        }
        if (needFroze)
        {
            Pause = true;
        }
        else
        {
            Pause = false;
        }
    }
    #endregion

    #region 扩展功能
    [System.Serializable]
    public class ActionData
    {
        public string condition;
        public string clipName;
    }

    public class ActionInfo
    {
        public List<ActionData> data = new List<ActionData>();
    }

    private struct DamageAnimationInfo
    {
        public string _name;
        public float _length;
    };

    public string[] damagedAnima_;

    private string damageUsedTriggerName = "damaged";
    public AnimationClip[] damagedAnima;
    List<DamageAnimationInfo> damagedInfo = new List<DamageAnimationInfo>();

    //是否有多个damaged动作,如果有说明可以罗列,否则只有damaged默认为缩减
    public string GetDamageTriggerName(int index)
    {
        // An index out of range returns damaged@1.
        if (damagedInfo.Count > index && index >= 0)
        {
            return damagedInfo[index]._name;
        }
        return "damaged@1";
    }

    public void SetDamageUsedTriggerName(string usedTriggerName)
    {
        damageUsedTriggerName = usedTriggerName;
    }

    public float GetDamageLength(int used)
    {
        if (damagedInfo.Count > used && used >= 0)
        {
            return damagedInfo[used]._length;
        }
        return 0.0f;
    }

    public float GetDamagedActionLength()
    {
        // Returns the length of the first controller clip whose name contains
        // damageUsedTriggerName, or -1 when there is none.
        for (int i = 0; i < Animator.runtimeAnimatorController.animationClips.Length; ++i)
        {
            if (Animator.runtimeAnimatorController.animationClips[i].name.Contains(damageUsedTriggerName))
            {
                return Animator.runtimeAnimatorController.animationClips[i].length;
            }
        }
        return -1;
    }


    public string GetCurrentName()
    {
        if (currAnimation != null)
        {
            return currAnimation.name;
        }

        return string.Empty;
    }

    public string GetCurrentTriggerName()
    {
        return currTriggerName;
    }

    public bool IsIdle()
    {
        return currTriggerName.Equals("idle@1");
    }

    public string GetIdleName()
    {
        return "idle@1";
    }

    public bool IsDead()
    {
        return currTriggerName.Equals("dead@1");
    }

    public string GetDeadName()
    {
        return "dead@1";
    }

    public float GetClipDuration(string triggerName)
    {
        if (actionsTime.ContainsKey(triggerName))
        {
            return actionsTime[triggerName].length;
        }
        return 0;
    }

    public bool GetState(string name)
    {
        return actionsTime.ContainsKey(name);
    }

    public List<Material> GetAllMaterails()
    {
        return allMaterials;
    }

    public void SetColor(Color color, float speed = 1.0f)
    {
        Color beforeColor = Color.white;

        // The blend factor is |sin(realtimeSinceStartup × speed)|, so repeated calls pulse between
        // white and color with a period of π/speed seconds; at speed 1 and t = 1.57 s it is fully
        // color.
        Color c = Color.Lerp(beforeColor, color, Mathf.Abs(Mathf.Sin(Time.realtimeSinceStartup * speed)));
        MyExtensions.SetChildColor(this.gameObject, c, "_Color");
    }

    public void SetAddColor(Color color)
    {
        MyExtensions.SetChildColor(this.gameObject, color, "_AddColor");
    }
    #endregion
    public void clear()
    {

        // After this, a new InitData run recreates the Spine object and registers a new render
        // slot.
        initFinish = false;
        leftTime = 0;
        if (allMaterials != null)
        {

            allMaterials.Clear();
        }

        if (eventList != null)
        {

            // eventList is the dictionary passed to Init, so this also empties it for whoever
            // supplied it.
            eventList.Clear();
        }
        animationCallBack = null;

        callBack = null;
        cMaterial = null;

        if (spine)
        {
            // The render slot is removed before the Spine object is destroyed; when spine is
            // already null, a second call removes nothing.
            MonoSingleton<CameraMergeRender>.Instance.Remove(renderId);

            GameObject.DestroyImmediate(spine.gameObject);
            spine = null;
        }
    }

    public SkeletonAnimation spine;
    public List<string> otherPartPath;

    //攻击时间表
    private class AttackActionData
    {
        public int nAttackPoints = 0;
        public float fLastAttackTime = 0.0f;
        public float fFirstAttackTime = 100.0f;

    }
    /// <summary>
    /// Timing per attack index N from attack@N conditions, filled in InitData_Common.
    /// </summary>
    private Dictionary<int, AttackActionData> attackData = new Dictionary<int, AttackActionData>();
    /// <summary>
    /// actionsTime    
    /// </summary>
    private Dictionary<string, ActionClip> actionsTime = new Dictionary<string, ActionClip>();
    /// <summary>
    /// JSON holding a data array of condition and clipName pairs; when it is null, actionsTime and
    /// attackData stay empty.
    /// </summary>
    public TextAsset actionInfo;

    /// <summary>
    /// ActionClip struct 
    /// </summary>
    private class ActionClip
    {
        public string clipName;
        public float length;
    }

    private string callBackName;

    /// <summary>
    /// AnimationData  一次播放动画需要的数据
    /// </summary>
    private struct AnimationData
    {
        public string _animaName;
        public bool _repeat;
        public Action<int, string> _callBack;
        public int _animationCount;
        public Action<int, string> _onStart;

        /// <summary>
        /// AnimationData  构造函数
        /// </summary>
        /// <param name="name">动画名称</param>
        /// <param name="repeat">循环</param>
        /// <param name="callback">回调</param>
        public AnimationData(string name, bool repeat, Action<int, string> callback, int count, Action<int, string> onStart)
        {
            _animaName = name;
            _repeat = repeat;
            _callBack = callback;
            _animationCount = count;
            _onStart = onStart;
        }
    }
    private bool _Pause = false;


    public float GetBlinkTime()
    {
        return blinkTime;
    }

    public float GetResumeTime()
    {
        return resumeTime;
    }



    public void OnClear(GameObject obj)
    {
        clear();
    }

    private Transform planeBodyBone;

    /// <summary>
    /// Time waiting for the next manual step, summed in UpdateAnim and zeroed after each step.
    /// </summary>
    private float updateTime = 0;

    /// <summary>
    /// Overshoot past the end of the last finished clip, replayed into the next clip by
    /// ChangeAnimUpdate.
    /// </summary>
    private float leftTime = 0;

}
