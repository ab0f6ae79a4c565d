/*
 * Plays a battle's cutscene prefabs one after another. StartCutScene preloads every path in
 * DATA.Cutscenes. Its callback runs PreStart, which saves the main camera pose into two hidden
 * child objects, and then StartPlay, which loads the cutscene at index and plays it through its
 * CutScenePlay. Each playEnd callback moves index on. After the last cutscene, FinishEnd destroys
 * the cutscene and editor node objects, puts the camera back and raises AnimationFinish. bRunning
 * and cutScenePlay block a second sequence while one is active, and bPause carries over from one
 * cutscene to the next.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using LuaInterface;

public class BattleRoot : MonoBehaviour {
    /// <summary>
    /// Static, so every BattleRoot shares it; StartPlay sets it once a cutscene object is loaded,
    /// and Start and FinishEnd clear it.
    /// </summary>
    public static bool isPlaySkill = false;
    /// <summary>
    /// Pairs a scene node with the DATA.Attacked entry it was matched to.
    /// </summary>
    public struct NodeData
    {
        public CutSceneData.Camp camp;//图腾阵营位置
        public GameObject player;//图腾玩家root
    };
    [HideInInspector]
    public float CameraX;
    [HideInInspector]
    public float CameraY;
    [HideInInspector]
    public float CameraZ;
    public Action AnimationStart;//战斗动画开始，摆放摄像机
    public Action AnimationFinish;//战斗动画结束，删除相关节点
    public Action<int> PlayStart;//当播放段开始 标签进入（已经从CutScenePlay中交换跟节点）
    public Action<float> DamageStart;//伤害开始
    public Action DeadStart;//死亡开始
    public LuaFunction eventFunc;//触发事件
    private CutSceneData data;
    public CutSceneData DATA
    {
        get { return data; }
        set { data = value; }
    }
    /// <summary>
    /// Position in DATA.Cutscenes of the cutscene being loaded or played; StartCutScene resets it
    /// to 0.
    /// </summary>
    private int index;
    /// <summary>
    /// Kept across cutscenes, so StartPlay pauses each new cutscene straight away while this is
    /// set.
    /// </summary>
    private bool bPause = false;
    /// <summary>
    /// True from StartCutScene (for a non-empty list) until FinishEnd.
    /// </summary>
    private bool bRunning = false;

    private float minTime = 0.5f;
    public float AniSpeed = 1f;
    CutScenePlay cutScenePlay = null;

    // Use this for initialization
    void Start()
    {
        isPlaySkill = false;
    }
     
    // Update is called once per frame
    void Update()
    {

    }
    public void OnDestroy()
    {
        clear();
    }
    public void Pause()
    {
        // Repeated calls do nothing, so only the first one reaches the CutScenePlay.
        if (!bPause)
        {
            bPause = true;
            if (cutScenePlay)
            {
                cutScenePlay.Pause();
            }
        }
    }
    public void Resume()
    {
        if (bPause)
        {
            bPause = false;
            if (cutScenePlay)
            {
                cutScenePlay.Resume();
            }
        }
    }
    public void Next()
    {
        if (cutScenePlay)
        {
            cutScenePlay.Next();
        }
    }
    /// <summary>
    /// Sets Duration on the DDirector cutscene that the current CutScenePlay holds.
    /// </summary>
    void ReSetDuration(float duration)
    {
        if (cutScenePlay)
        {
            cutScenePlay.ReSetDuration(duration);
        }
    }
    /// <summary>
    /// 设置玩家的节点信息
    /// </summary>
    /// <returns></returns>
    List<NodeData> getNodeData()
    {
        List<NodeData> lists = new List<NodeData>();
        CutSceneData cutScene = this.DATA;
        BattleRoot battleRoot = CutSceneUtility.GetBattleRoot();
        AnimationRoot animationRoot = CutSceneUtility.GetAnimationRoot();
        // With an AnimationRoot, slots are matched by enum order: slot e pairs with Attacked[e],
        // and a slot is skipped when it has no node or e is past the list. With 3 Attacked
        // entries, at most slots 0–2 are used. Without an AnimationRoot, each camp is looked up
        // under the BattleRoot. With neither root the list is empty.
        if (animationRoot)
        {
            foreach (CutSceneAnimationPlay.AttackedPos e in Enum.GetValues(typeof(CutSceneAnimationPlay.AttackedPos)))
            {
                Transform node = CutSceneUtility.getAttackedPlayerNode(animationRoot.gameObject, e);
                if (node && cutScene.Attacked.Count > (int)e)
                {
                    NodeData nodeData =  new NodeData();
                    nodeData.player = node.gameObject;
                    nodeData.camp = cutScene.Attacked[(int)e];
                    lists.Add(nodeData);
                }
            }
        }
        else if (battleRoot)
        {
            foreach (CutSceneData.Camp camp in cutScene.Attacked)
            {
                Transform node = CutSceneUtility.getPlayer(battleRoot.gameObject, camp);
                if (node)
                {
                    NodeData nodeData = new NodeData();
                    nodeData.player = node.gameObject;
                    nodeData.camp = camp;
                    lists.Add(nodeData);
                }
            }
        }
        return lists;
    }
    /// <summary>
    /// The Lua function receives the event name first and then args. Nothing happens after clear()
    /// has nulled eventFunc.
    /// </summary>
    public void StartEvent(string eventName,params object[] args)
    {
        if (eventFunc != null)
        {
            eventFunc.BeginPCall();//开始执行方法
            eventFunc.Push(eventName);//参数压栈
            eventFunc.PushArgs(args);
            eventFunc.PCall();//执行方法
            eventFunc.EndPCall();//结束方法
        }
    }
    /// <summary>
    /// Only percent goes to DamageStart; currTime is not passed on.
    /// </summary>
    public void DamageStartEvent(float currTime,float percent)
    {
        if (DamageStart != null)
        {
            DamageStart(percent);
        }
    }
    public void DeadStartEvent(float currTime)
    {
        if (DeadStart != null)
        {
            DeadStart();
        }
    }
    public void StartCutScene(CutSceneData data)
    {
        // Nothing starts outside play mode.
        if (!Application.isPlaying)
        {
            return;
        }
        if (data == null)
        {
            return;
        }
        // A new sequence is refused while one is running or a CutScenePlay is still referenced.
        if (cutScenePlay != null || bRunning)
        {
            return;
        }
        // Set only when the preload below will call back; an empty list never does.
        bRunning = data.Cutscenes != null && data.Cutscenes.Count > 0;
        this.DATA = data;
        this.index = 0;
        // The loaded list is not used; the callback only orders the steps, so the camera snapshot
        // in PreStart happens before the first cutscene loads.
        ResManager.Instance.LoadObjsAsync(data.Cutscenes, delegate (List<UnityEngine.Object> ls1) {
            PreStart();
            StartPlay();
        });
    }

    void StartPlay()
    {
        //播放cutScene
        if (this.DATA.Cutscenes != null && this.DATA.Cutscenes.Count > 0)
        {
            // When index has run past the end, for example because the remaining assets failed to
            // load, the sequence ends.
            if (this.DATA.Cutscenes.Count > this.index)
            {
                // 装cutScene
                ResManager.Instance.LoadAsync(this.DATA.Cutscenes[index], delegate (UnityEngine.Object obj) {
                    GameObject go = obj as GameObject;
                    // A path that gives no GameObject is skipped. With 3 paths and path 1 failing,
                    // 0 and 2 play.
                    if (go == null) {
                        index++;
                        StartPlay();
                        return;
                    }
                    isPlaySkill = true;
                    GameObject cutScene = CutSceneUtility.loadCutScene_RunTime(go);
                    cutScenePlay = cutScene.GetComponent<CutScenePlay>();
                    // Subscribes before Play, because Play calls playEnd at once when the prefab
                    // has no DDirector.Cutscene.
                    cutScenePlay.playEnd += CutsceneQueue_CutsceneFinished;
                    cutScenePlay.Play(this.DATA, this.gameObject, cutScene, AniSpeed);
                    if (bPause)
                    {
                        cutScenePlay.Pause();
                    }
                    if (PlayStart != null)
                    {
                        // Listeners get the index of the cutscene that has just started.
                        PlayStart(index);
                    }
                });
            }
            else
            {
                FinishEnd();
            }
        }

    }

    void CutsceneQueue_CutsceneFinished(object sender, DDirector.CutsceneEventArgs e, CutScenePlay playEnd)
    {
        // Unsubscribes so this instance cannot call back again, then hands it to CutSceneUtility
        // for cleanup.
        playEnd.playEnd -= CutsceneQueue_CutsceneFinished;
        CutSceneUtility.CutSceneFinished(playEnd);
        if (this.DATA.Cutscenes != null)
        {
            // With 2 cutscenes, finishing index 0 starts index 1, and finishing index 1 calls
            // FinishEnd.
            if (index + 1 < this.DATA.Cutscenes.Count)
            {
                index++;
                StartPlay();
            }
            else
            {
                FinishEnd();
            }
        }
    }
    void PreStart()
    {
        CutSceneUtility.setSceneFollowCamera(false);
        GameObject cameraGameObject = GameObject.Find(CutSceneUtility.CameraName);
        if (cameraGameObject)
        {
            // Marker placed 100 units ahead along the camera's forward axis with the same rotation
            // and scale. It is parented with worldPositionStays true, so its world pose is kept.
            GameObject startCameraCenter = new GameObject(CutSceneUtility.StartCameraCenterTransform);
            startCameraCenter.transform.rotation = cameraGameObject.transform.rotation;
            startCameraCenter.transform.localScale = cameraGameObject.transform.localScale;
            startCameraCenter.transform.position = cameraGameObject.transform.position + cameraGameObject.transform.forward * 100;
            startCameraCenter.SetActive(false);
            startCameraCenter.transform.SetParent(this.transform, true);
        }

        GameObject cameraGameObject1 = GameObject.Find(CutSceneUtility.CameraName);
        if (cameraGameObject1)
        {
            // Parented first and given world values afterwards, so it holds the camera's world
            // pose, which FinishEnd reads back.
            GameObject startcameraGameObject1 = new GameObject(CutSceneUtility.StartCameraTransformName);
            startcameraGameObject1.transform.SetParent(this.transform, false);
            startcameraGameObject1.SetActive(false);
            startcameraGameObject1.transform.position = cameraGameObject1.transform.position;
            startcameraGameObject1.transform.localScale = cameraGameObject1.transform.localScale;
            startcameraGameObject1.transform.rotation = cameraGameObject1.transform.rotation;
        }
        // Raised only after both snapshots exist.
        if (AnimationStart != null)
        {
            AnimationStart();
        }
    }
    /// <summary>
    /// Drops every callback and the Lua function; OnDestroy calls it.
    /// </summary>
    public void clear()
    {
        AnimationStart = null;
        AnimationFinish = null;
        PlayStart = null;
        DamageStart = null;
        DeadStart = null;
        eventFunc = null;
    }

    void FinishEnd()
    {
        //删除所有的CutScenePlay
        CutSceneUtility.setSceneFollowCamera(false);
        // Searches the whole scene, not only this root's children.
        CutScenePlay[] playLists = GameObject.FindObjectsOfType<CutScenePlay>();
        foreach (CutScenePlay item in playLists)
        {
            if (item)
            {
                GameObject.DestroyImmediate(item.gameObject);
            }

        }
        // The camera is restored from the snapshot before the snapshot is destroyed; without a
        // snapshot the camera stays where it is.
        Transform startCamera = MyExtensions.FindInChild(this.transform, CutSceneUtility.StartCameraTransformName);
        GameObject cameraGameObject = GameObject.Find(CutSceneUtility.CameraName);
        if (cameraGameObject && startCamera)
        {
            cameraGameObject.transform.position = startCamera.position;
            cameraGameObject.transform.localScale = startCamera.localScale;
            cameraGameObject.transform.rotation = startCamera.rotation;
        }
        if (startCamera)
        {
            GameObject.DestroyImmediate(startCamera.gameObject);
        }
        Transform startCameraCenter = MyExtensions.FindInChild(this.transform, CutSceneUtility.StartCameraCenterTransform);
        if (startCameraCenter)
        {
            GameObject.DestroyImmediate(startCameraCenter.gameObject);

        }
        // Includes inactive children.
        EditorEffectNode[] nodes1 = this.gameObject.GetComponentsInChildren<EditorEffectNode>(true);
        foreach (EditorEffectNode item in nodes1)
        {
            if (item)
            {
                GameObject.DestroyImmediate(item.gameObject);
            }
        }

        //删除所有的Node
        BaseEditorNode[] nodes = this.gameObject.GetComponentsInChildren<BaseEditorNode>(true);
        // Children are moved up to the node's parent from the last index down, so GetChild indices
        // stay valid. The children then survive when the node is destroyed in the next loop.
        foreach (BaseEditorNode item in nodes)
        {
            for (int i = item.transform.childCount - 1; i >= 0; --i)
            {
                Transform temp = item.transform.GetChild(i);
                temp.SetParent(item.transform.parent, false);
            }
        }
        foreach (BaseEditorNode item in nodes)
        {
            if (item)
            {
                GameObject.DestroyImmediate(item.gameObject);
            }
        }
        // The AnimationRoot built by CutSceneAnimationPlay.preHandle is destroyed as well.
        AnimationRoot animationRoot = CutSceneUtility.GetAnimationRoot();
        if (animationRoot)
        {
            GameObject.DestroyImmediate(animationRoot.gameObject);
        }

        // Reset before AnimationFinish so the listener can start a new sequence; DATA is cleared
        // after the callback unless the listener started a new sequence.
        cutScenePlay = null;
        bRunning = false;
        isPlaySkill = false;
        if (AnimationFinish != null)
        {
            AnimationFinish();
        }
        if (!bRunning)
        {
            DATA = null;
        }
    }

}
