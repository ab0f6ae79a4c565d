/*
 * Creates an overhead bar for a 3D target: Init instantiates headUIPrefab under a root named
 * uiRootName and, when the prefab has no UUIFollowTarget, adds one set to follow target with the
 * scene and HUD cameras. HpChange and MpChange forward to the prefab's UHeadUIEntry, and
 * DestroyHeadUI removes the instance.
 */
using UnityEngine;

/*
 * 跟随目标3dItem头顶(血条...)
 */
public class UHeadUI : MonoBehaviour
{
    public GameObject headUIPrefab;
    public string uiRootName;
    public Transform target;
    [HideInInspector]
    public GameObject head;
    UHeadUIEntry headUIEntry;

    void Start()
    {

    }

    /// <summary>
    /// 初始化
    /// </summary>
    public GameObject Init()
    {
        // Both must be set before Init; otherwise nothing is created and head is returned
        // unchanged.
        if (headUIPrefab != null && uiRootName != null)
        {
            //创建UiStage队情下的对应Ui
            Transform stageRoot = UIManager.sceneRoot.transform;

            //查找或创建uiRootName层级
            Transform uiRoot = DUtil.createGameObjects(uiRootName, true);
            //生成血条
            head = (GameObject)GameObject.Instantiate(headUIPrefab);
            uiRoot.gameObject.AddChild(head);
            //获取血条控制脚本
            headUIEntry = head.GetComponent<UHeadUIEntry>();
            //头顶UI是通过z区分深度跟随场景相机，为使界面层级不受影响，添加UIZOrderForSiblingIndex
            if (uiRoot.GetComponent<UIZOrderForSiblingIndex>() == null)
            {
                uiRoot.gameObject.AddComponent<UIZOrderForSiblingIndex>();
            }

            //寻找UUIFollowTarget组件
            if (head.GetComponent<UUIFollowTarget>() == null)
            {
                //如果没有找到则添加顶部血条的UUIFollowTarget组件
                UUIFollowTarget uUIFollowTarget = head.AddComponent<UUIFollowTarget>();

                // These follow settings are applied only to a newly added component; one already
                // on the prefab keeps its own.
                uUIFollowTarget.target = target;
                uUIFollowTarget.targetCamera = UIManager.sceneCamera;
                uUIFollowTarget.uiCamera = UIManager.hudCamera;
                uUIFollowTarget.ui = head.transform;
                uUIFollowTarget.canvas = UIManager.sceneCanvas;
                //目标销毁标题条销毁
                uUIFollowTarget.destroyUIWhenTargetDestroy = true;
                //目标死亡不摇摆
                uUIFollowTarget.isShakingStop = false;
            }
        }

        // Each call creates a new bar and replaces head, so DestroyHeadUI reaches only the latest.
        return head;
    }
    void Update()
    {

    }

    public void HpChange(float percent)
    {
        // Calls before Init, or with a prefab lacking UHeadUIEntry, are ignored.
        if (headUIEntry != null)
        {
            headUIEntry.HpChange(percent);
        }
    }

    public void MpChange(float percent)
    {
        if (headUIEntry != null)
        {
            headUIEntry.MpChange(percent);
        }
    }

    public void DestroyHeadUI()
    {
        if (head != null) DUtil.DestroyImmediate(head);
    }
}
