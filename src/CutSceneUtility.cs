/*
 * Moves battle-scene objects into a cut-scene animation hierarchy and back, finding nodes by fixed
 * names under a BattleRoot or an AnimationRoot. Loading goes through loadCutScene_RunTime or
 * loadCutScene_Editor into loadCutScene. That method runs the editor nodes' preHandle (run time
 * only), then the player's preHandle, then MoveEditorNode, which splices prefixed editor-node
 * wrapper chains onto the nodes they name. changeToAnimationRoot reparents the camera, Build,
 * global effects and each attacker's and target's controlled children into numbered Attack and
 * Attacked slots, copying poses and visibility. changeToBattleRoot reverses this and wraps each
 * returned object in a new EditorNode, and CutSceneFinished passes run-time CutSceneData to every
 * editor node's afterHandle. All shared state is the scene hierarchy itself plus the name
 * constants the lookups use.
 */
using System.Collections.Generic;
using UnityEngine;


/// <summary>
/// 过场动画编辑数据工具
/// </summary>
public class CutSceneUtility {
    //editor节点结构 |根节点_编辑器| ... |子节点|，删减不了的节点结构
    //过场动画资源 Root|cutscene
    //过场动画编辑数据工具 Assets_Dev\Script\CutSceneData\CutSceneData_Inspector.cs
    //过场动画播放组件 Script\Gameplay\Battle\CutSceneData\CutScenePlay.cs
    //编辑器节点组件 Assets_Dev\Script\CutSceneData\editorNodes.cs
    //合图插件 Assets_Dev\Editor\Debugger\AutoPack\AutoPack.cs
    //编辑器 称呼 编辑界面 引用UnityEditor 的
    //运行时 称呼 游戏运行时执行的代码或界面 不引用UnityEditor的

    //换回战斗用的摄频根节点
    public static string CameraParentName = "CameraNode";

    //相机名称
    public static string CameraName = "Main Camera";

    //建筑编辑器建筑节点
    public static string BuildName = "Build";

    //全局类型编辑器节点
    public static string GlobalEffectName = "GlobalEffect";

    //动画相机旋转节点
    public static string Animation_CameraRotation = "CameraRotation";

    //动画相机跟节点
    public static string Animation_CameraRoot = "CameraRoot";

    //动画根节点名称
    public static string animationRoot = "AnimationRoot";

    //动画特效节点摄像机名称
    public static string rotationNode = "Rotation";

    //玩家spine角色节点名称
    public static string PlayerSpineObjName = "Player";

    //玩家spine角色节点的模型名称节点
    public static string PlayerSpineObjModelName = "Model";

    //开场动画节点名称
    public static string StartCameraTransformName = "Start_Camera";

    //开场动画镜头看向节点
    public static string StartCameraCenterTransform = "Start_Center";
    public static string battleRoot = "BattleRoot";

    //动画特效名称
    public static string EditorEffectNodeName = "EffectNode";

    //身体中心节点名称
    private static string PlayerSpineCenterName = "center";

    //编辑器节点前缀
    private static string EditorNodeName = "___";

    //攻击坐标节点名
    public static string AttackNodeName = "Attack";

    //攻击坐标节点名
    private static string AttackedNodeName = "Attacked";

    //被击者根节点
    private static string AttackedRootNodeName = "AttackedRoot";

    //攻击者根节点
    private static string AttackRootNodeName = "AttackRoot";

    //角色克隆节点
    private static string PlayerNodeName = "PlayerNode";

    //角色克隆节点
    private static string CharacterNode = "Character";

    //动画角色克隆节点
    private static string AnimationCharacterNode = "CharacterNode";

    //角色根对象
    private static string PlayerRootNodeName = "PlayerRoot";
    /// <summary>
    /// Returns a loaded, active BattleRoot found anywhere in the scene, or null when there is none;
    /// every battle-side lookup in the switching methods starts from it, so they do nothing useful
    /// while none exists.
    /// </summary>
    public static BattleRoot GetBattleRoot()
    {
        return GameObject.FindObjectOfType<BattleRoot>();
    }

    /// <summary>
    /// 获取过场动画数据
    /// </summary>
    /// <param name="isRunTime">true 运行时的数据/false 编辑器修改数据的对象 </param>
    /// <returns></returns>
    public static CutSceneData GetCutSceneData(bool isRunTime=true)
    {
        // Run time reads the data held by BattleRoot.DATA, while editor mode takes any
        // CutSceneData object in the scene, so the two modes can see different data objects.
        if(isRunTime)
        {
            BattleRoot root=GetBattleRoot();
            // Without a BattleRoot the run-time branch falls through to the shared null return.
            if (root)
            {
                return root.DATA;
            }
        }else
        {
            return GameObject.FindObjectOfType<CutSceneData>();
        }
        return null;
    }

    /// <summary>
    /// Same scene-wide search as GetBattleRoot, for the animation hierarchy that
    /// changeToAnimationRoot fills and changeToBattleRoot empties.
    /// </summary>
    public static AnimationRoot GetAnimationRoot()
    {
        return GameObject.FindObjectOfType<AnimationRoot>();
    }

    public static Transform getPlayerRotationNode(GameObject battleRootNode,CutSceneData.CutSceneCamp camp,CutSceneData.CampPosition pos)
    {
        Transform target=getPlayerRootNode(battleRootNode, camp, pos);
        if (target)
        {
            // The rotation node is a direct child named by rotationNode under the player root;
            // changeToAnimationRoot moves its children out and changeToBattleRoot puts them back.
            return target.Find(rotationNode);
        }
        return null;
    }

    /// <summary>
    /// 获取任意角色根节点
    /// </summary>
    /// <param name="camp">阵营</param>
    /// <param name="pos">位置</param>
    /// <returns></returns>
    public static Transform getPlayerRootNode(GameObject battleRootNode, CutSceneData.CutSceneCamp camp, CutSceneData.CampPosition pos)
    {
        // Player roots are named by the camp enum member and the position's integer value joined
        // by an underscore, so a camp member named A with a position of value 1 gives "A_1";
        // renaming an enum member or renumbering positions breaks every lookup built on this.
        string name = camp.ToString() + "_" + ((int)pos);
        Transform child=battleRootNode.transform.FindInChild(name);
        return child;
    }

    /// <summary>
    /// 通过名称判断某物体名称为编辑器节点
    /// </summary>
    /// <param name="obj"></param>
    /// <returns></returns>
    public static bool isEditorNode(BaseEditorNode obj)
    {
        if (obj)
        {
            // Editor nodes are recognised only by the prefix on editorName, not by the GameObject
            // name; with the prefix "___", an editorName of "___Build" passes and "Build" does
            // not.
            return obj.editorName.StartsWith(EditorNodeName);
        }
        return false;
    }

    public static bool isEffectNode(GameObject obj)
    {
        if (obj)
        {
            // Matches exact names only, either the per-slot effect node or the global effect node.
            return obj.name == EditorEffectNodeName|| obj.name == GlobalEffectName;
        }
        return false;
    }
    public static bool isEditorEffectNode(BaseEditorNode obj)
    {
        if (obj)
        {
            // True only when the component is an EditorEffectNode or a subclass of it; such nodes
            // get the suffix handling in MoveEditorNode and are skipped by clearPreCutScenePropty.
            return (obj as EditorEffectNode) != null;
        }
        return false;
    }
    public static  string getNodeName(BaseEditorNode EditorNode)
    {
        if (EditorNode)
        {
            // Strips the prefix, so "___Build" becomes "Build"; the name must start with the
            // prefix, since a name shorter than it makes Substring throw.
            return EditorNode.editorName.Substring(EditorNodeName.Length, EditorNode.editorName.Length - EditorNodeName.Length);
        }
        return string.Empty;
    }
    public static string getEditorNodeName(GameObject Node)
    {
        if (Node)
        {
            // Inverse of getNodeName: "Build" becomes "___Build", the name given to the wrappers
            // that changeToBattleRoot creates.
            return EditorNodeName+ Node.name;
        }
        return string.Empty;
    }

    /// <summary>
    /// 获取指定角色的父对象
    /// </summary>
    /// <param name="rootNode">根目录</param>
    /// <param name="camp">角色</param>
    /// <returns></returns>
    public static Transform getPlayer(GameObject rootNode, CutSceneData.Camp camp)
    {
        // The player root comes from the camp's camp and pos fields via getPlayerRootNode; the
        // result is the node FindInChild finds under it by PlayerSpineObjName, or null when either
        // step fails.
        Transform player = getPlayerRootNode(rootNode, camp.camp, camp.pos);
        if (player)
        {
            Transform spinoTrans = player.FindInChild(PlayerSpineObjName);
            if (spinoTrans)
            {
                return spinoTrans;
            }
        }
        return null;
    }
    /// <summary>
    /// 获取角色身体中心节点
    /// </summary>
    /// <param name="rootNode"></param>
    /// <param name="camp"></param>
    /// <returns></returns>
    public static Transform getPlayerCenter(GameObject rootNode, CutSceneData.Camp camp)
    {
        Transform player = getPlayer(rootNode, camp);
        if (player)
        {
            Transform spinoTrans = player.FindInChild(PlayerSpineCenterName);
            if (spinoTrans)
            {
                return spinoTrans;
            }
            // Falls back to the player node itself when no "center" node exists, so a found player
            // always yields a usable point; null comes back only when no player is found.
            return player;
        }
        return null;
    }
    /// <summary>
    /// 获取镜头移动锚点
    /// </summary>
    /// <param name="root"></param>
    /// <returns></returns>
    public static Transform getStartCameraCenter(GameObject rootNode)
    {
        // Anchor the opening camera move aims at, looked up by name under rootNode.
        return rootNode.transform.FindInChild(StartCameraCenterTransform);
    }
    /// <summary>
    /// 获取镜头移动对象
    /// </summary>
    /// <param name="root"></param>
    /// <returns></returns>
    public static Transform getStartCamera(GameObject rootNode)
    {
        // Object moved by the opening camera animation, looked up by name under rootNode.
        return rootNode.transform.FindInChild(StartCameraTransformName);
    }

    /// <summary>
    /// 获取主攻击坐标节点
    /// </summary>
    /// <param name="root"></param>
    /// <returns></returns>
    public static Transform getAttackNode(GameObject rootNode)
    {
        // The main Attack node is the single anchor that changeToAnimationRoot places at the first
        // attacker's root pose.
        return rootNode.transform.FindInChild(AttackNodeName);
    }

    /// <summary>
    /// 获取模型攻击铐坐标节点
    /// </summary>
    /// <param name="root"></param>
    /// <returns></returns>
    public static Transform getAttackNode(GameObject rootNode, CutSceneAnimationPlay.AttackPos pos)
    {
        // Slot nodes are named by the AttackPos enum's ToString, so each member name must match a
        // node under the animation root; an index past the named members casts to an unnamed value
        // whose ToString is just its digits.
        return rootNode.transform.FindInChild(pos.ToString());
    }

    /// <summary>
    /// 获取主攻击坐标节点
    /// </summary>
    /// <param name="root"></param>
    /// <returns></returns>
    public static Transform getAttackedNode(GameObject rootNode)
    {
        // Counterpart of getAttackNode for the Attacked anchor, which changeToAnimationRoot places
        // at the first target's root pose.
        return rootNode.transform.FindInChild(AttackedNodeName);
    }
    public static Transform getAttackRootNode(GameObject rootNode)
    {
       return rootNode.transform.FindInChild(AttackRootNodeName);
    }
    public static Transform getAttackedRootNode(GameObject rootNode)
    {
        return rootNode.transform.FindInChild(AttackedRootNodeName);
    }
    /// <summary>
    /// 获取模型攻击铐坐标节点
    /// </summary>
    /// <param name="root"></param>
    /// <returns></returns>
    public static Transform getAttackedNode(GameObject rootNode, CutSceneAnimationPlay.AttackedPos pos)
    {
        // Same naming rule as the attacker slot overload, using the AttackedPos enum names.
        return rootNode.transform.FindInChild(pos.ToString());
    }

    /// <summary>
    /// 获取攻击者的角色克隆节点
    /// </summary>
    /// <param name="rootNode"></param>
    /// <param name="pos"></param>
    /// <returns></returns>
    public static Transform getAttackPlayerNode(GameObject rootNode, CutSceneAnimationPlay.AttackPos pos)
    {
        // Every attacker-slot accessor first resolves the slot node through the AttackPos name, so
        // a missing slot makes all of them return null.
        Transform child = getAttackNode(rootNode, pos);
        if (child)
        {
           // This PlayerNode receives the battle player's controlled children in
           // changeToAnimationRoot and hands them back in changeToBattleRoot.
           return child.transform.FindInChild(PlayerNodeName);
        }
        return null;
    }
    /// <summary>
    /// 获取攻击者身体中心角色节点
    /// </summary>
    /// <param name="rootNode"></param>
    /// <param name="camp"></param>
    /// <returns></returns>
    public static Transform getAttackPlayerCenter(GameObject rootNode, CutSceneAnimationPlay.AttackPos pos)
    {
        Transform player = getAttackPlayerNode(rootNode, pos);
        if (player)
        {
            // Same centre fallback as getPlayerCenter, but starting from the slot's PlayerNode.
            Transform spinoTrans = player.FindInChild(PlayerSpineCenterName);
            if (spinoTrans)
            {
                return spinoTrans;
            }
            return player;
        }
        return null;
    }

    /// <summary>
    /// 获取攻击者的角色根节点
    /// </summary>
    /// <param name="rootNode"></param>
    /// <param name="pos"></param>
    /// <returns></returns>
    public static Transform getAttackPlayerRootNode(GameObject rootNode, CutSceneAnimationPlay.AttackPos pos)
    {
        Transform child = getAttackNode(rootNode, pos);
        if (child)
        {
            return child.transform.FindInChild(PlayerRootNodeName);
        }
        return null;
    }
    /// <summary>
    /// 获取攻击者的特效节点
    /// </summary>
    /// <param name="rootNode"></param>
    /// <param name="pos"></param>
    /// <returns></returns>
    public static Transform getAttackEffectNode(GameObject rootNode, CutSceneAnimationPlay.AttackPos pos)
    {
        Transform child = getAttackNode(rootNode, pos);
        if (child)
        {
            // Per-slot effect node, matched by the same EffectNode name that isEffectNode accepts.
            return child.transform.FindInChild(EditorEffectNodeName);
        }
        return null;
    }

    /// <summary>
    /// 获取被攻击者的角色克隆节点
    /// </summary>
    /// <param name="rootNode"></param>
    /// <param name="pos"></param>
    /// <returns></returns>
    public static Transform getAttackedPlayerNode(GameObject rootNode, CutSceneAnimationPlay.AttackedPos pos)
    {
        // Attacked-side mirror of getAttackPlayerNode, keyed by the AttackedPos enum names.
        Transform child = getAttackedNode(rootNode, pos);
        if (child)
        {
            return child.transform.FindInChild(PlayerNodeName);
        }
        return null;
    }

    /// <summary>
    /// 获取被攻击者身体中心角色节点
    /// </summary>
    /// <param name="rootNode"></param>
    /// <param name="camp"></param>
    /// <returns></returns>
    public static Transform getAttackedPlayerCenter(GameObject rootNode, CutSceneAnimationPlay.AttackedPos pos)
    {
        Transform player = getAttackedPlayerNode(rootNode, pos);
        if (player)
        {
            // Same centre fallback: a missing "center" returns the target's PlayerNode itself.
            Transform spinoTrans = player.FindInChild(PlayerSpineCenterName);
            if (spinoTrans)
            {
                return spinoTrans;
            }
            return player;
        }
        return null;
    }

    /// <summary>
    /// 获取被攻击者的角色根节点
    /// </summary>
    /// <param name="rootNode"></param>
    /// <param name="pos"></param>
    /// <returns></returns>
    public static Transform getAttackedPlayerRootNode(GameObject rootNode, CutSceneAnimationPlay.AttackedPos pos)
    {
        Transform child = getAttackedNode(rootNode, pos);
        if (child)
        {
            return child.transform.FindInChild(PlayerRootNodeName);
        }
        return null;
    }

    /// <summary>
    /// 获取被攻击者的特效节点
    /// </summary>
    /// <param name="rootNode"></param>
    /// <param name="pos"></param>
    /// <returns></returns>
    public static Transform getAttackedEffectNode(GameObject rootNode, CutSceneAnimationPlay.AttackedPos pos)
    {
        Transform child = getAttackedNode(rootNode, pos);
        if (child)
        {
            return child.transform.FindInChild(EditorEffectNodeName);
        }
        return null;
    }

    /// <summary>
    /// 获取动画模型角色
    /// </summary>
    /// <param name="root"></param>
    /// <returns></returns>
    public static Transform getAnimationCharacterNode(GameObject root)
    {
        // Uses the CharacterNode name, which is a different constant from the Character node that
        // the switching methods hide and show.
        return root.transform.FindInChild(AnimationCharacterNode);
    }

    /// <summary>
    /// 加载过场动画
    /// </summary>
    /// <param name="cutscenePrefab"></param>
    /// <returns></returns>
    public static GameObject loadCutScene_RunTime(GameObject cutscenePrefab)
    {
        // Every existing CutScenePlay object is destroyed before the new instance is created, so
        // at most one cut scene stays loaded and the search cannot hit the new copy.
        CutScenePlay[] cutSceneAry=GameObject.FindObjectsOfType<CutScenePlay>();
        foreach(CutScenePlay play in cutSceneAry)
        {//仅保留一个过场动画
            // DestroyImmediate removes the objects at once rather than at the end of the frame, so
            // scene searches made later in this call no longer see the old cut scene.
            UnityEngine.Object.DestroyImmediate(play.gameObject);
        }
        BattleRoot root = GameObject.FindObjectOfType<BattleRoot>();
        // Without a BattleRoot nothing is instantiated and null is returned, after the old cut
        // scenes have already been removed.
        if (root)
        {
            GameObject obj = UnityEngine.Object.Instantiate(cutscenePrefab) as GameObject;
            // 设置特效播放速度跟随战斗速度
            float fAniSpeed = GetBattleRoot().AniSpeed;
            foreach (ParticleSystem particle in obj.transform.GetComponentsInChildren<ParticleSystem>(true))
            {
                ParticleSystem.MainModule main = particle.main;
                // MainModule writes go straight to the particle system even through this local
                // copy; the multiply keeps each system's own speed ratio.
                main.simulationSpeed *= fAniSpeed;
                // 播放状态不变
                var animator = particle.transform.GetComponent<Animator>();
                if (animator)
                {
                    // Animators get AniSpeed outright rather than multiplied, so any speed set on
                    // them before is replaced.
                    animator.speed = fAniSpeed;
                }
            }
            // includeInactive true also reaches animators on inactive children, including ones
            // already set in the particle loop.
            foreach (Animator animator in obj.transform.GetComponentsInChildren<Animator>(true))
            {
                if (animator)
                {
                    animator.speed = fAniSpeed;
                }
            }
            // The instance is then processed in run-time mode; if it has no CutScenePlay or no
            // data, loadCutScene returns null.
            return loadCutScene(obj, true);
        }
        return null;
    }

    /// <summary>
    /// 加载编辑中的过场动画，在编辑器中加载
    /// </summary>
    /// <param name="cutscenePlay"></param>
    /// <returns></returns>
    public static GameObject loadCutScene_Editor(GameObject cutscenePlay)
    {
        // Editor mode uses the object as given, without instantiating it, and skips the editor
        // nodes' preHandle step.
        return loadCutScene(cutscenePlay, false);
    }

    /// <summary>
    /// 清除原过场动画编辑器的数据
    /// </summary>
    /// <param name="root"></param>
    public static void clearPreCutScenePropty(GameObject root)
    {
        // The whole list, inactive nodes included, is copied first because each match reparents an
        // original node and destroys its wrapper during the walk.
        Transform[] childs = root.GetComponentsInChildren<Transform>(true);
        List<Transform> findNode = new List<Transform>();
        foreach (Transform trans in childs)
        {
            findNode.Add(trans);
        }
        for (int i = 0; i < findNode.Count; i++)
        {

            Transform trans = findNode[i];
            // Entries destroyed earlier in the loop compare equal to null under Unity's overloaded
            // check, so these tests skip them.
            if (trans)
            {
                GameObject childObj = trans.gameObject;
                if (childObj)
                {
                    BaseEditorNode baseEditorNode = childObj.GetComponent<BaseEditorNode>();
                    // Only plain editor-node wrappers are undone; effect wrappers are left where
                    // they are.
                    if (isEditorNode(baseEditorNode)&&!isEditorEffectNode(baseEditorNode))
                    {
                        string nodeName = getNodeName(baseEditorNode);
                        // The original is looked up by the stripped name under the whole root, not
                        // only under the wrapper.
                        Transform oldchild = root.transform.FindInChild(nodeName);
                        if (oldchild)
                        {
                            // A hidden wrapper hides the original it held, so an object invisible
                            // through its wrapper stays invisible after unwrapping; a visible
                            // wrapper never changes the original's state.
                            if (!childObj.activeSelf && oldchild.gameObject.activeSelf)
                            {
                                oldchild.gameObject.SetActive(childObj.activeSelf);
                            }
                            // Keeping the world pose leaves the original where the wrapper made it
                            // appear; the wrapper is destroyed only after the original has left
                            // it, otherwise the original would be destroyed with it.
                            oldchild.SetParent(childObj.transform.parent, true);
                            Object.DestroyImmediate(childObj);
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// 执行过场动画编辑数据
    /// </summary>
    /// <param name="root"></param>
    private static void excutePre(GameObject cutscene, CutSceneData data)
    {
        // Includes inactive nodes, so every editor node in the cut scene gets the data before the
        // player's own preHandle runs.
        BaseEditorNode[] baseEditorNodeAry = cutscene.GetComponentsInChildren<BaseEditorNode>(true);
        foreach (BaseEditorNode editorNode in baseEditorNodeAry)
        {
            editorNode.preHandle(data);
        }
    }

    /// <summary>
    /// 获取最顶级编辑器节点
    /// </summary>
    /// <param name="editorNodeTrans"></param>
    /// <returns></returns>
    public static Transform getTopEditorNode(Transform editorNodeTrans)
    {
        // Climbs while the parent carries an EditorNode whose editorName has the prefix; a parent
        // without the component yields null, which isEditorNode rejects. For Root > ___A > ___B,
        // starting at ___B returns ___A.
        Transform findEditorNode = editorNodeTrans;
        while (true)
        {
            if (findEditorNode.parent)
            {
                EditorNode parentNode = findEditorNode.parent.GetComponent<EditorNode>();
                if (isEditorNode(parentNode))
                {
                    findEditorNode = findEditorNode.parent;
                }else
                {
                    break;
                }
            }else
            {
                break;
            }
        }
        return findEditorNode;
    }

    /// <summary>
    /// 获取最底层编辑器节点
    /// </summary>
    /// <param name="editorNodeTrans"></param>
    /// <returns></returns>
    public static Transform getBottomEditorNode(Transform editorNodeTrans)
    {
        // Descends only while the node has exactly one child and that child is a prefixed
        // EditorNode; a branch or a non-editor child stops the walk, and MoveEditorNode hangs the
        // target on the node reached.
        Transform findEditorNode = editorNodeTrans;
        while (findEditorNode)
        {
            if (findEditorNode.childCount == 1)
            {
                EditorNode childNode = findEditorNode.GetChild(0).GetComponent<EditorNode>();
                if (childNode && isEditorNode(childNode))
                {
                    findEditorNode = childNode.transform;
                }
                else{
                    break;
                }
            }else{
                break;
            }
        }
        return findEditorNode;
    }

    /// <summary>
    /// 获取相机的固定节点
    /// </summary>
    /// <returns></returns>
    public static Transform GetCameraFixedNode()
    {
        // Finds the camera by GameObject name across the scene, then walks its parents up to the
        // first one named CameraRoot.
        GameObject cameraObj = GameObject.Find(CameraName);
        Transform fixedNode = cameraObj.transform.parent;
        while (fixedNode != null)
        {
            if (fixedNode.name == Animation_CameraRoot)
            {
                break;
            }
            fixedNode = fixedNode.parent;
        }
        // With no CameraRoot ancestor the loop ends at null, and the camera itself becomes the
        // fixed node.
        if (fixedNode)
        {
            return fixedNode;
        }
        return cameraObj.transform;
    }

    /// <summary>
    /// 设置相机的位置和朝向
    /// </summary>
    /// <param name="newPosition"></param>
    /// <param name="newRotation"></param>
    public static void SetCameraNode(Vector3 newPosition, Quaternion newRotation)
    {
        GameObject cameraObj = GameObject.Find(CameraName);
        if (cameraObj == null)
        {
            return;
        }
        // The fixed node is moved so the camera beneath it lands on the requested world pose; the
        // local offsets between them are left untouched.
        Transform fixedNode = GetCameraFixedNode();
        Transform rotationTrans = cameraObj.transform;
        // Undoes each local rotation from the camera up to the fixed node, camera first, so
        // fixedNode.rotation times those local rotations equals newRotation; when the camera is
        // its own fixed node, newRotation is used as is.
        Quaternion fixedRotation = newRotation;
        while (rotationTrans != fixedNode)
        {
            fixedRotation *= Quaternion.Inverse(rotationTrans.localRotation);
            rotationTrans = rotationTrans.parent;
        }
        Transform current = cameraObj.transform;
        // Starts from the camera's desired world matrix, keeping its current lossy scale;
        // multiplying by the inverse local TRS of each link up the chain leaves the world matrix
        // the fixed node needs.
        Matrix4x4 matrix = Matrix4x4.identity * Matrix4x4.TRS(newPosition, newRotation, cameraObj.transform.lossyScale);
        while (true)
        {
            // Example: a camera at local (0,0,-10) under CameraRoot, with no rotation and unit
            // scale, and a target position of (5,0,0) give a translation by (5,0,10), so the root
            // goes to (5,0,10) and the camera ends at (5,0,0).
            matrix *= Matrix4x4.TRS(current.localPosition, current.localRotation, current.localScale).inverse;
            current = current.parent;
            // The top is reached without meeting the fixed node only when the fixed node is the
            // camera itself, so the camera receives the pose directly.
            if (current == null)
            {
                fixedNode.position = newPosition;
                fixedNode.rotation = newRotation;
                break;
            }
            if (current == fixedNode)
            {
                // The origin of the remaining matrix is the fixed node's world position.
                fixedNode.position = matrix.MultiplyPoint(Vector3.zero);
                fixedNode.rotation = fixedRotation;
                break;
            }
        }
    }

    /// <summary>
    /// 将编辑器节点移动到对应的节点上
    /// </summary>
    /// <param name="root"></param>
    /// <param name="cutscenePlay"></param>
    private static void MoveEditorNode(GameObject root, GameObject cutscenePlay)
    {
        if (root)
        {
            // Includes inactive nodes; nested nodes of one chain each resolve to the same top
            // node.
            EditorNode[] editorNodeAry = cutscenePlay.GetComponentsInChildren<EditorNode>(true);
            foreach (EditorNode editorNode in editorNodeAry)
            {
                Transform topTrans = getTopEditorNode(editorNode.transform);
                EditorNode topNode = topTrans.GetComponent<EditorNode>();
                GameObject topObj = topNode.gameObject;
                Transform searchRoot = root.transform;
                // A non-empty UniqueName narrows the search to the subtree of the node it names,
                // when that node exists; otherwise the whole root is searched.
                if (topNode.UniqueName.Length > 0)
                {
                    Transform uniqueTrans = searchRoot.FindInChild(topNode.UniqueName);
                    if (uniqueTrans)
                    {
                        searchRoot = uniqueTrans;
                    }
                }
                if (isEditorEffectNode(topNode))
                {
                    string nodeName = getNodeName(topNode);
                    // Effect wrappers carry a suffix after the last underscore that is dropped:
                    // "___EffectNode_2" becomes "EffectNode_2", then "EffectNode"; the name must
                    // contain an underscore or Substring throws.
                    nodeName = nodeName.Substring(0, nodeName.LastIndexOf("_"));
                    Transform target = searchRoot.FindInChild(nodeName);
                    if (target)
                    {
                        // An effect wrapper is simply attached under its target, keeping its local
                        // pose.
                        topObj.transform.SetParent(target, false);
                    }
                }
                else if (isEditorNode(topNode))
                {
                    // Plain wrappers are spliced in: the chain takes the target's place under the
                    // target's parent, and the target goes under the innermost link with its local
                    // pose kept, so the wrappers' transforms apply on top of the target's own.
                    string nodeName = getNodeName(topNode);
                    Transform target = searchRoot.FindInChild(nodeName);
                    Transform bottomTrans = getBottomEditorNode(topObj.transform);
                    if (target)
                    {
                        topObj.transform.SetParent(target.parent, false);
                        target.SetParent(bottomTrans, false);
                    }
                }
            }
        }
    }

    /// <summary>
    /// 加载过场动画并执行编辑数据
    /// </summary>
    /// <param name="cutsceneObj"></param>
    /// <param name="isRunTime"></param>
    /// <returns></returns>
    private static GameObject loadCutScene(GameObject cutsceneObj, bool isRunTime)
    {
        GameObject result = null;
        // Needs a CutScenePlay somewhere under the object and CutSceneData for the mode; if either
        // is missing, null is returned and nothing is changed.
        CutScenePlay play = cutsceneObj.GetComponentInChildren<CutScenePlay>();
        if (play == null)
        {
            return result;
        }
        CutSceneData data = GetCutSceneData(isRunTime);
        if (data == null)
        {
            return result;
        }
        result = cutsceneObj;
        if (isRunTime)
        {
            // Editor nodes get their preHandle before the player's, and the wrappers are spliced
            // in last, after both have run.
            excutePre(result, data);
        }
        play.preHandle(isRunTime);
        MoveEditorNode(play.getRoot(), cutsceneObj);
        return result;
    }

    /// <summary>
    /// 过场动画结束后执行编辑数据
    /// </summary>
    /// <param name="playEnd"></param>
    private static void excuteAfter(CutScenePlay playEnd)
    {
        GameObject root = playEnd.getRoot();
        if (root)
        {
            // Only nodes under the player's root get afterHandle, inactive ones included.
            BaseEditorNode[] baseEditorNodeAry = root.GetComponentsInChildren<BaseEditorNode>(true);
            foreach (BaseEditorNode editorNode in baseEditorNodeAry)
            {
                if (editorNode)
                {
                    // Always the run-time data, even for cut scenes loaded in editor mode; the
                    // data is fetched again for each node, and null is passed when no BattleRoot
                    // exists.
                    editorNode.afterHandle(GetCutSceneData(true));
                }
            }
        }
    }

    /// <summary>
    /// 过场动画播放结束
    /// </summary>
    /// <param name="playEnd"></param>
    public static void CutSceneFinished(CutScenePlay playEnd)
    {
        // The end-of-play step runs only through this public entry point.
        excuteAfter(playEnd);
    }

    public static void setSceneFollowCamera(bool enable)
    {
        // FindObjectsOfType returns only active objects, so followers on inactive objects keep
        // their current state.
        SceneFollowCamera[] cameraAry=Object.FindObjectsOfType<SceneFollowCamera>();
        foreach (SceneFollowCamera camera in cameraAry)
        {
            camera.enabled=enable;
        }
    }

    private static void setLookAtTarget(bool enable)
    {
        BattleRoot root = GetBattleRoot();
        AnimationRoot animationroot = GetAnimationRoot();
        if (root)
        { 
            // Only transforms named by PlayerSpineObjName under either root are toggled;
            // LookAtTarget components elsewhere are left alone.
            List<Transform> ary = root.transform.FindAllChildrenWithName(PlayerSpineObjName);
            foreach (Transform trans in ary)
            {
                LookAtTarget lookAtTarget=trans.GetComponent<LookAtTarget>();
                if (lookAtTarget)
                {
                    lookAtTarget.enabled=enable;
                }
            }
        }
        
        if (animationroot)
        {
            List<Transform> ary = animationroot.transform.FindAllChildrenWithName(PlayerSpineObjName);
            foreach (Transform trans in ary)
            {
                LookAtTarget lookAtTarget = trans.GetComponent<LookAtTarget>();
                if (lookAtTarget)
                {
                    lookAtTarget.enabled = enable;
                }
            }
        }
    }
    /// <summary>
    /// 切换到过场动画根节点
    /// </summary>
    public static void changeToAnimationRoot(bool runTime=true)
    {
        // Look-at is turned off on both roots and the scene follow camera on; changeToBattleRoot
        // flips both back.
        setLookAtTarget(false);
        setSceneFollowCamera(true);
        BattleRoot root = GetBattleRoot();
        AnimationRoot animationRoot = GetAnimationRoot();
        CutSceneData data = GetCutSceneData(runTime);
        // All three are needed; otherwise only the two toggles above take effect.
        if (root && animationRoot && data)
        {
            {//节点旋转
                // Only active rotation nodes are found, since includeInactive is not passed.
                EditorRotationNode[] findRotationNodes = animationRoot.gameObject.GetComponentsInChildren<EditorRotationNode>();
                foreach (EditorRotationNode node in findRotationNodes)
                {
                    node.setRotation(data);
                }
            }

            {//相机设置
                Transform targetCameraTrans = root.transform.FindInChild(CameraName);
                Transform animationCameraTrans = animationRoot.transform.FindInChild(Animation_CameraRoot);
                if (targetCameraTrans && animationCameraTrans)
                {
                    // The camera root takes the battle camera's world pose, and the camera then
                    // sits at zero local offset under it, so the view does not jump at the switch.
                    animationCameraTrans.transform.position = targetCameraTrans.transform.position;
                    animationCameraTrans.transform.localScale = targetCameraTrans.transform.localScale;
                    animationCameraTrans.transform.rotation = targetCameraTrans.transform.rotation;
                    targetCameraTrans.SetParent(animationCameraTrans, false);
                    targetCameraTrans.localPosition = Vector3.zero;
                    targetCameraTrans.localScale = Vector3.one;
                    targetCameraTrans.localRotation = Quaternion.identity;
                }

                // Active LookAtTarget components in the animation hierarchy aim at the battle
                // camera; if no camera was found, targetCameraTrans is null and their target is
                // cleared.
                LookAtTarget [] findLookAt = animationRoot.gameObject.GetComponentsInChildren<LookAtTarget>();
                foreach (LookAtTarget target in findLookAt)
                {
                    target.target = targetCameraTrans;
                }
            }

            {
                Transform buildTrans=root.transform.FindInChild(BuildName);
                if (buildTrans)
                {
                    // Build keeps its world pose when moved into the animation root;
                    // changeToBattleRoot brings it back inside a wrapper.
                    buildTrans.SetParent(animationRoot.transform, true);
                }
            }


            {
                //初始化javelin_run的 攻击者和被攻击者的坐标
                if (data.Attack.Count > 0)
                {
                    // The shared Attack anchor takes the full pose of the first attacker's root;
                    // every attacker, the first included, also places its own slot below.
                    Transform attackRoot = getPlayerRootNode(root.gameObject, data.Attack[0].camp, data.Attack[0].pos);
                    Transform attack = getAttackNode(animationRoot.gameObject);

                    if (attack && attackRoot)
                    {
                        attack.position = attackRoot.position;
                        attack.rotation = attackRoot.rotation;
                        attack.localScale = attackRoot.localScale;
                    }

                    for (int i=0;i< data.Attack.Count;i++)
                    {
                        // List index i selects the slot by casting to AttackPos, so the order of
                        // data.Attack decides which slot each attacker uses.
                        CutSceneAnimationPlay.AttackPos tempPos=(CutSceneAnimationPlay.AttackPos) i;
                        Transform tempAttackNode = getPlayerRootNode(root.gameObject, data.Attack[i].camp, data.Attack[i].pos);
                        Transform tempAttackRoot = getPlayerRotationNode(root.gameObject, data.Attack[i].camp, data.Attack[i].pos);
                        Transform attackNode = getAttackNode(animationRoot.gameObject, tempPos);

                        if (attackNode && tempAttackRoot)
                        {
                            // Slots copy position and scale from the player root, but not
                            // rotation.
                            attackNode.position = tempAttackNode.position;
                            attackNode.localScale = tempAttackNode.localScale;


                            //将被控制的节点设置到动画角色上
                            Transform findTempNode= getAttackPlayerNode(animationRoot.gameObject, tempPos);
                            if (findTempNode)
                            {//需要从后往前做，否则排序出错
                                // Moving children from the last index down avoids skipping any as
                                // indices shift; it also reverses their order, which the same
                                // reverse loop in changeToBattleRoot undoes.
                                for (int index = tempAttackRoot.transform.childCount - 1; index >= 0; index--)
                                {
                                    Transform tempNode = tempAttackRoot.transform.GetChild(index);
                                    // false keeps each child's local pose, so it has the same
                                    // offset to the slot's PlayerNode as it had to the rotation
                                    // node.
                                    tempNode.SetParent(findTempNode, false);
                                }
                            }
                        }
                    }
                }

                if (data.Attacked.Count > 0)
                {
                    // Same anchor setup for the Attacked node, posed from the first target's root.
                    Transform attackedRoot = getPlayerRootNode(root.gameObject, data.Attacked[0].camp, data.Attacked[0].pos);
                    Transform attacked = getAttackedNode(animationRoot.gameObject);
                    if (attacked && attackedRoot)
                    {
                        attacked.position = attackedRoot.position;
                        attacked.rotation = attackedRoot.rotation;
                        attacked.localScale = attackedRoot.localScale;
                    }

                    for (int i = 0; i < data.Attacked.Count; i++)
                    {
                        CutSceneAnimationPlay.AttackedPos tempPos = (CutSceneAnimationPlay.AttackedPos)i;
                        Transform tempAttackedNode = getPlayerRootNode(root.gameObject, data.Attacked[i].camp, data.Attacked[i].pos);
                        Transform tempAttackedRoot = getPlayerRotationNode(root.gameObject, data.Attacked[i].camp, data.Attacked[i].pos);
                        Transform atttackedNode = getAttackedNode(animationRoot.gameObject, tempPos);

                        if (atttackedNode && tempAttackedNode&& tempAttackedRoot)
                        {
                            atttackedNode.position = tempAttackedNode.position;
                            atttackedNode.localScale = tempAttackedNode.localScale;


                            //将被控制的节点设置到动画角色上
                            Transform findTempNode = getAttackedPlayerNode(animationRoot.gameObject, tempPos);
                            if (findTempNode)
                            {//需要从后往前做，否则排序出错
                                for (int index = tempAttackedRoot.transform.childCount - 1; index >= 0; index--)
                                {
                                    Transform tempNode = tempAttackedRoot.transform.GetChild(index);
                                    // Unlike the attackers' children, targets' children keep their
                                    // world pose when moved.
                                    tempNode.SetParent(findTempNode, true);
                                }
                            }
                        }
                    }
                }
            }


            {//将全局特效设置到根目录
                Transform global = root.transform.FindInChild(GlobalEffectName);
                if (global)
                {
                    // The global effect keeps its world pose under the animation root.
                    global.SetParent(animationRoot.transform, true);
                }
            }

            {//控制攻击者和被攻击者的显隐
                int index = 0;
                foreach (CutSceneData.Camp camp in data.Attack)
                {
                    Transform preNode = getPlayerRootNode(root.gameObject, camp.camp, camp.pos);
                    Transform renNode = getAttackNode(animationRoot.gameObject, (CutSceneAnimationPlay.AttackPos)index);
                    if (renNode && preNode)
                    {
                        // Each slot copies the battle player root's own active flag, so a hidden
                        // battle player leaves its slot hidden; index follows list order, as in
                        // the placement loops.
                        renNode.gameObject.SetActive(preNode.gameObject.activeSelf);
                    }
                    index++;
                }
            }

            {//控制攻击者和被攻击者的显隐
                int index = 0;
                foreach (CutSceneData.Camp camp in data.Attacked)
                {
                    Transform preNode = getPlayerRootNode(root.gameObject, camp.camp, camp.pos);
                    Transform renNode = getAttackedNode(animationRoot.gameObject, (CutSceneAnimationPlay.AttackedPos)index);
                    if (renNode && preNode)
                    {
                        renNode.gameObject.SetActive(preNode.gameObject.activeSelf);
                    }
                    index++;
                }
            }
            {
                Transform animationCharacter = root.transform.FindInChild(CharacterNode);
                // Only in editor mode is the battle root's Character node hidden;
                // changeToBattleRoot shows it again in either mode.
                if (animationCharacter&&!runTime)
                {
                    animationCharacter.gameObject.SetActive(false);
                }
            }
        }
    }

    public static void changeToBattleRoot()
    {
        setLookAtTarget(true);
        setSceneFollowCamera(false);

        // Wraps child in a new GameObject named by getEditorNodeName that carries an EditorNode,
        // places the wrapper under parent and moves child into it; nothing happens when either
        // argument is null, and it always returns true.
        var moveChild=new System.Func<Transform,Transform,bool, bool>((child,parent, bResetTransform) =>
        {
            if (child&&parent)
            {
                string childName = getEditorNodeName(child.gameObject);
                GameObject parentObj = new GameObject();
                parentObj.name = childName;
                EditorNode node= parentObj.AddComponent<EditorNode>();
                node.flushEditorName();
                // A child active on its own but hidden by an inactive ancestor gets an inactive
                // wrapper, so it stays hidden once it leaves that ancestor.
                if (child.gameObject.activeSelf && !child.gameObject.activeInHierarchy)
                { // 如果一个对象为active 的 但是在 非激活的父物体下时设定这个
                    parentObj.SetActive(false);
                }
                if (bResetTransform)
                {
                    // The child first moves under parent keeping its world pose, so the localScale
                    // copied next is measured against parent; the wrapper then holds the whole
                    // pose and the child sits at zero local offset inside it.
                    child.SetParent(parent, true);
                    parentObj.transform.position = child.position;
                    parentObj.transform.rotation = child.rotation;
                    parentObj.transform.localScale = child.localScale;
                    parentObj.transform.SetParent( parent, true);
                    child.SetParent(parentObj.transform, false);
                    child.localPosition = Vector3.zero;
                    child.localScale = Vector3.one;
                    child.localRotation = Quaternion.identity;

                }else{
                    
                    // Without reset, the wrapper takes the world pose of the child's current
                    // parent and the child keeps its local pose inside it, so, scale aside, the
                    // child stays where it was in the world.
                    parentObj.transform.SetParent(parent, false);
                    parentObj.transform.position = child.parent.position;
                    parentObj.transform.rotation = child.parent.rotation;
                    parentObj.transform.localScale = child.parent.localScale;
                    child.SetParent(parentObj.transform, false);

                }
            }
            return true;
        } );

        BattleRoot root = GetBattleRoot();
        AnimationRoot animationRoot = GetAnimationRoot();
        // Uses the default run-time data even when changeToAnimationRoot was called with runTime
        // false.
        CutSceneData data = GetCutSceneData();
        if (root && animationRoot && data)
        {
            {//将动画角色显示出来
                Transform animationCharacter = root.transform.FindInChild(CharacterNode);
                if (animationCharacter)
                {
                    // Shown unconditionally, undoing the hide that editor mode applies.
                    animationCharacter.gameObject.SetActive(true);
                }
            }

            {//将攻击者和被攻击者的显隐
                int index = 0;
                foreach (CutSceneData.Camp camp in data.Attack)
                {
                    Transform renNode = getPlayerRootNode(root.gameObject, camp.camp, camp.pos);
                    Transform preNode=getAttackNode(animationRoot.gameObject, (CutSceneAnimationPlay.AttackPos)index);
                    if (preNode&&renNode)
                    {
                        // The direction is reversed from changeToAnimationRoot: each battle player
                        // root takes its slot's active flag, so visibility changes made during the
                        // cut scene carry back.
                        renNode.gameObject.SetActive(preNode.gameObject.activeSelf);
                    }
                    index++;
                }
            }

            {//将攻击者和被攻击者的显隐
                int index = 0;
                foreach (CutSceneData.Camp camp in data.Attacked)
                {
                    Transform renNode = getPlayerRootNode(root.gameObject, camp.camp, camp.pos);
                    Transform preNode = getAttackedNode(animationRoot.gameObject, (CutSceneAnimationPlay.AttackedPos)index);
                    if (preNode && renNode)
                    {
                        renNode.gameObject.SetActive(preNode.gameObject.activeSelf);
                    }
                    index++;
                }
            }

            
            {
                Transform runTimeCamera = animationRoot.transform.FindInChild(CameraName);
                Transform cameraParent = root.transform.FindInChild(CameraParentName);
                if (runTimeCamera && cameraParent)
                {// 将摄像机对象放回原来的地位
                    // The camera returns under CameraNode, keeping its world pose.
                    runTimeCamera.SetParent(cameraParent, true);
                }
            }

            { // 将函数bild设置会原来的状态
                Transform find =animationRoot.transform.FindInChild(BuildName);
                // Build goes back inside a wrapper that holds its pose; if Build is missing,
                // moveChild does nothing.
                moveChild(find, root.transform, true);
            }


            {//同步被控制的节点的显隐关系
                if (data.Attack.Count>0)
                {
                    for (int i = 0; i < data.Attack.Count; i++)
                    {
                        Transform tempPos = getPlayerRotationNode(root.gameObject, data.Attack[i].camp, data.Attack[i].pos);
                        if (tempPos)
                        {
                            CutSceneAnimationPlay.AttackPos tempIndex = (CutSceneAnimationPlay.AttackPos)i;
                            Transform findTempNode = getAttackPlayerNode(animationRoot.gameObject, tempIndex);
                            if (findTempNode)
                            {////需要从后往前做，否则排序出错
                                // Each child goes back under the battle rotation node in its own
                                // wrapper; starting from the last child restores the order that
                                // was reversed on the way in.
                                for (int index = findTempNode.transform.childCount - 1; index >= 0; index--)
                                {
                                    Transform tempNode = findTempNode.transform.GetChild(index);
                                    moveChild(tempNode, tempPos, false);
                                }
                            }
                        }
                    }
                }

                if (data.Attacked.Count > 0)
                {
                    for (int i = 0; i < data.Attacked.Count; i++)
                    {
                        Transform tempPos = getPlayerRotationNode(root.gameObject, data.Attacked[i].camp, data.Attacked[i].pos);
                        if (tempPos)
                        {
                            CutSceneAnimationPlay.AttackedPos tempIndex = (CutSceneAnimationPlay.AttackedPos)i;
                            Transform findTempNode = getAttackedPlayerNode(animationRoot.gameObject, tempIndex);
                            if (findTempNode)
                            {//需要从后往前做，否则排序出错
                                for (int index = findTempNode.transform.childCount - 1; index >= 0; index--)
                                {
                                    Transform tempNode = findTempNode.transform.GetChild(index);
                                    moveChild(tempNode, tempPos, false);
                                }
                            }
                        }
                    }
                }
            }

            {//将全局特效设置到根目录 
                Transform global = animationRoot.transform.FindInChild(GlobalEffectName);
                // The global effect goes back under the battle root inside a wrapper holding its
                // pose.
                moveChild(global, root.transform, true);
            }

        }
    }
}
