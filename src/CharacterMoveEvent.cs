/*
 * Instantly repositions one combatant's root node when triggered. moveAttack chooses the
 * attacker's or the attacked side's root, found under the animation root. With moveTo set, that
 * node is placed at the other side's world position. Otherwise its local position is reset to
 * zero. CacheState picks the node by the same rule and records both its world and local positions,
 * so a revert restores whichever one Trigger changed.
 */
using System.Collections.Generic;
using DDirector;
using UnityEngine;

[CutsceneItem("DAction", "Character Move", CutsceneItemGenre.GlobalEvent)]
public class CharacterMoveEvent : DDirectorGlobalEvent, DDirector.Helpers.IRevertable
{
    #region IRevertable
    [SerializeField]
    RevertMode editorRevertMode;
    [SerializeField]
    RevertMode runtimeRevertMode;

    public RevertMode EditorRevertMode
    {
        get
        {
            return editorRevertMode;
        }
        set
        {
            editorRevertMode = value;
        }
    }

    public RevertMode RuntimeRevertMode
    {
        get
        {
            return runtimeRevertMode;
        }
        set
        {
            runtimeRevertMode = value;
        }
    }

    public DDirector.Helpers.RevertInfo[] CacheState()
    {
        List<DDirector.Helpers.RevertInfo> result = new List<DDirector.Helpers.RevertInfo>();

        var battleRoot = CutSceneUtility.GetAnimationRoot();
        if (battleRoot != null)
        {
            GameObject node = null;
            var attackRootNode = CutSceneUtility.getAttackRootNode(battleRoot.gameObject);
            var attackedRootNode = CutSceneUtility.getAttackedRootNode(battleRoot.gameObject);
            // Chooses the node with the same moveAttack rule as Trigger, so the cached state
            // belongs to the node that gets moved.
            if (moveAttack == true)
            {
                if (attackRootNode != null)
                {
                    node = attackRootNode.gameObject;
                }
            }
            else
            {
                if (attackedRootNode != null)
                {
                    node = attackedRootNode.gameObject;
                }
            }

            if(node != null)
            {
                result.Add(new DDirector.Helpers.RevertInfo(this, node.transform, "position", node.transform.position));
                // Both the world and the local position are kept, because Trigger sets one or the
                // other depending on moveTo.
                result.Add(new DDirector.Helpers.RevertInfo(this, node.transform, "localPosition", node.transform.localPosition));
            }
        }

        return result.ToArray();
    }
    #endregion

    private GameObject node = null;
    private bool isTriggered;

    public bool moveAttack = true;       
    public bool moveTo = true;

    

    public override void Reverse()
    {
    }

    public override void Trigger()
    {
        var battleRoot = CutSceneUtility.GetAnimationRoot();
        if (battleRoot != null)
        {


            // Cleared on each trigger, so a previous run's node is not reused when the roots
            // change.
            node = null;
            GameObject destNode = null;
            var attackRootNode = CutSceneUtility.getAttackRootNode(battleRoot.gameObject);
            var attackedRootNode = CutSceneUtility.getAttackedRootNode(battleRoot.gameObject);
            if (moveAttack == true)
            {
                if (attackRootNode != null)
                {
                    node = attackRootNode.gameObject;
                    destNode = attackedRootNode.gameObject;
                }
            }
            else
            {
                if (attackedRootNode != null)
                {
                    node = attackedRootNode.gameObject;
                    destNode = attackRootNode.gameObject;
                }
            }

            // When moveTo is set, the node is moved only if both the node and the destination were
            // found.
            if (moveTo)
            {
                if (destNode != null && node != null)
                {
                    node.transform.position = destNode.transform.position;
                }
            }
            else
            {
                // Puts the node back at its parent's origin.
                node.transform.localPosition = Vector3.zero;

            }
            isTriggered = true;
        }
    
    }

    public override void Stop()
    {
        Reverse();
    }
}
