/*
 * Puts the attacking characters of a cutscene back into motion. Trigger unpauses each attacker's
 * AnimationControll and, unless that attacker is dead, switches it straight to its idle animation.
 * Attackers are found in one of two ways: by slot index under the animation root when one exists,
 * otherwise by camp under the battle root. CacheState walks the same two paths to record each
 * attacker's current trigger name as a revert entry. Reverse is empty, so Stop changes nothing by
 * itself.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Returns every attacking character that is still alive to its idle animation and unpauses it.
/// </summary>
[DDirector.CutsceneItem("DAction", "Set Attack Idle", DDirector.CutsceneItemGenre.GlobalAction)]
public class SetAttackIdleEvent : DDirector.DDirectorGlobalEvent, DDirector.Helpers.IRevertable
{
    /// <summary>
    /// Stored per instance and exposed through the IRevertable properties below; nothing in this
    /// class reads them.
    /// </summary>
    [SerializeField] private DDirector.RevertMode editorRevertMode;
    [SerializeField] private DDirector.RevertMode runtimeRevertMode;
    public DDirector.RevertMode EditorRevertMode
    {
        get { return editorRevertMode; }
        set { editorRevertMode = value; }
    }
    public DDirector.RevertMode RuntimeRevertMode
    {
        get { return runtimeRevertMode; }
        set { runtimeRevertMode = value; }
    }
    /// <summary>
    /// Caches each attacker's current trigger name so the revert can replay it through
    /// SetAnimationImm.
    /// </summary>
    public DDirector.Helpers.RevertInfo[] CacheState()
    {
        List<DDirector.Helpers.RevertInfo> infos = new List<DDirector.Helpers.RevertInfo>();
        CutSceneData cutSceneData = CutSceneUtility.GetCutSceneData(true);
        BattleRoot battleRoot = CutSceneUtility.GetBattleRoot();
        AnimationRoot animation = CutSceneUtility.GetAnimationRoot();

        // The animation root wins when both roots exist, and the battle root is then ignored.
        if (animation)
        {
            // With the animation root, attackers are looked up by slot index (0, 1, 2...)
            // following the order of cutSceneData.Attack, not by camp.
            int attackPos = 0;
            foreach (CutSceneData.Camp nCamp in cutSceneData.Attack)
            {
                // Entries of cutSceneData.Attack only drive the count here, and nCamp itself is
                // unused on this path.
                Transform transform = CutSceneUtility.getAttackPlayerNode(animation.gameObject, (CutSceneAnimationPlay.AttackPos)attackPos);
                Transform modelTransform = transform ? transform.Find(CutSceneUtility.PlayerSpineObjModelName) : null;
                if (modelTransform)
                {
                    var animationControll = modelTransform.GetComponent<AnimationControll>();
                    if (animationControll)
                    {
                        // Each entry names the controller, the method SetAnimationImm and the
                        // trigger name that is current when CacheState runs.
                        infos.Add(new DDirector.Helpers.RevertInfo(this, animationControll, "SetAnimationImm", animationControll.GetCurrentTriggerName()));
                    }
                }
                // Incremented even when no controller is found, so each slot stays tied to its
                // list position. With three entries and no model at slot 1, the third entry still
                // reads slot 2.
                ++attackPos;
            }
        }
        else if(battleRoot && cutSceneData)
        {
            // This branch needs both the battle root and the cutscene data. If either is missing
            // and there is no animation root, nothing is cached.
            foreach (CutSceneData.Camp nCamp in cutSceneData.Attack)
            {
                Transform transform = CutSceneUtility.getPlayer(battleRoot.gameObject, nCamp);
                if (transform)
                {
                    Transform modelTransform = transform.Find(CutSceneUtility.PlayerSpineObjModelName);
                    if (modelTransform)
                    {
                        var animationControll = modelTransform.GetComponent<AnimationControll>();
                        if (animationControll)
                        {
                            infos.Add(new DDirector.Helpers.RevertInfo(this, animationControll, "SetAnimationImm", animationControll.GetCurrentTriggerName()));
                        }
                    }
                }
            }
        }
        
        // Empty when no root is found or when no attacker has an AnimationControll.
        return infos.ToArray();
    }

    void Start()
    {
    }
    void Update()
    {

    }

    /// <summary>
    /// Left empty, and Stop only forwards here, so neither call undoes the unpause or the idle
    /// switch.
    /// </summary>
    public override void Reverse()
    {
                
    }

    public override void Trigger()
    {
        CutSceneData cutSceneData = CutSceneUtility.GetCutSceneData(true);
        BattleRoot battleRoot = CutSceneUtility.GetBattleRoot();
        AnimationRoot animation = CutSceneUtility.GetAnimationRoot();

        // cutSceneData is not null-checked on this path, unlike in CacheState's battle-root
        // branch.
        if (animation)
        {
            int attackPos = 0;
            foreach (CutSceneData.Camp nCamp in cutSceneData.Attack)
            {
                // Walks the same slots by index as CacheState does, so both methods visit
                // attackers in the same order for the same data.
                Transform transform = CutSceneUtility.getAttackPlayerNode(animation.gameObject, (CutSceneAnimationPlay.AttackPos)attackPos);
                if(transform)
                {
                    Transform modelTransform = transform.Find(CutSceneUtility.PlayerSpineObjModelName);
                    if (modelTransform)
                    {
                        var animationControll = modelTransform.GetComponent<AnimationControll>();
                        if (animationControll)
                        {
                            // Unpaused for every attacker, dead ones too; only the switch to idle
                            // is skipped for the dead.
                            animationControll.Pause = false;
                            if (!animationControll.IsDead())
                            {
                                animationControll.SetAnimationImm(animationControll.GetIdleName(), false, null);
                            }
                        }
                    }
                }
                ++attackPos;
            }
        }
        else if(battleRoot)
        {
            // In a battle, attackers are found by their camp, and the AnimationControll sits on
            // the spine model child.
            foreach (CutSceneData.Camp nCamp in cutSceneData.Attack)
            {
                // Unlike the animation-root branch, no slot counter is kept; each entry's camp
                // picks the player directly.
                Transform transform = CutSceneUtility.getPlayer(battleRoot.gameObject, nCamp);
                if (transform)
                {
                    Transform modelTransform = transform.Find(CutSceneUtility.PlayerSpineObjModelName);
                    if (modelTransform)
                    {
                        var animationControll = modelTransform.GetComponent<AnimationControll>();
                        if (animationControll)
                        {
                            animationControll.Pause = false;
                            if (!animationControll.IsDead())
                            {
                                animationControll.SetAnimationImm(animationControll.GetIdleName(), false, null);
                            }
                        }
                    }
                }
            }
        }
    }
    public override void Stop()
    {
        Reverse();
    }
}
