/*
 * Fades the scene objects listed on a HideNodes component under the build node toward hidden or
 * shown, as a cutscene action. Trigger finds the HideNodes under the animation root or the battle
 * root and collects a transition entry for each listed node into the data list. UpdateTime then
 * interpolates each entry's alpha over the action's duration, and End snaps every entry to its
 * target. CacheState repeats the same lookup to record revert info for each node, and the two
 * revert-mode properties back the IRevertable interface.
 */
using System.Collections.Generic;
using UnityEngine;
namespace DDirector
{
    [CutsceneItem("DAction", "Hide", CutsceneItemGenre.GlobalAction)]
    public class HideEvent : DDirectorGlobalAction, Helpers.IRevertable
    {
        [SerializeField] private RevertMode editorRevertMode;
        [SerializeField] private RevertMode runtimeRevertMode;

        #region inspector 数据定义

        /// <summary>
        /// Chooses the direction: true gives Trigger a target of 0 for each node, false a target of
        /// 1.
        /// </summary>
        public bool bHide = true;

        #endregion

        /// <summary>
        /// Uses the same lookup as Trigger, so the cached objects are the ones that get changed.
        /// Returns an empty array when no node list is found.
        /// </summary>
        public Helpers.RevertInfo[] CacheState()
        {
            List<Helpers.RevertInfo> infos = new List<Helpers.RevertInfo>();

            BattleRoot battleRoot = CutSceneUtility.GetBattleRoot();
            AnimationRoot animation = CutSceneUtility.GetAnimationRoot();
            Transform build = null;
            HideNodes hideNode = null;

            if (animation != null)
            {
                build = animation.transform.FindInChild(CutSceneUtility.BuildName);
                if (build != null)
                {
                    hideNode = build.GetComponentInChildren<HideNodes>();
                }
            }

            // The battle root is searched after the animation root, so when both hold a HideNodes
            // under the build node, the battle root's one is used.
            if (battleRoot != null)
            {
                build = battleRoot.transform.FindInChild(CutSceneUtility.BuildName);
                if (build != null)
                {
                    hideNode = build.GetComponentInChildren<HideNodes>();
                }
            }
            if (hideNode != null && hideNode.nodes != null)
            {
                List<GameObject> nodeList = hideNode.nodes;
                foreach (var node in nodeList)
                {
                    if (bHide)
                    {
                        TransitionUtil.GetRevertTransitionData(this, ref infos, node.transform);
                    }
                    else
                    {
                        TransitionUtil.GetRevertTransitionData(this, ref infos, node.transform);
                    }
                }
            }

            return infos.ToArray();
        }

        public RevertMode EditorRevertMode
        {
            get { return editorRevertMode; }
            set { editorRevertMode = value; }
        }
        public RevertMode RuntimeRevertMode
        {
            get { return runtimeRevertMode; }
            set { runtimeRevertMode = value; }
        }

        /// <summary>
        /// Per-node transition entries that Trigger fills and that UpdateTime and End read.
        /// </summary>
        List<TransitionData> data = new List<TransitionData>();
        bool  isTriggered;

        public override void Trigger()
        {
            BattleRoot battleRoot = CutSceneUtility.GetBattleRoot();
            AnimationRoot animation = CutSceneUtility.GetAnimationRoot();
            Transform build = null;
            HideNodes hideNode = null;

            if (animation != null)
            {
                build = animation.transform.FindInChild(CutSceneUtility.BuildName);
                if (build != null)
                {
                    hideNode = build.GetComponentInChildren<HideNodes>();
                }
            }

            if (battleRoot != null)
            {

                build = battleRoot.transform.FindInChild(CutSceneUtility.BuildName);
                if (build != null)
                {
                    hideNode = build.GetComponentInChildren<HideNodes>();
                }
            }
            if (hideNode != null && hideNode.nodes != null)
            {
                List<GameObject> nodeList = hideNode.nodes;
                // Cleared first so that a repeated Trigger does not keep entries from an earlier
                // run.
                data.Clear();
                foreach (var node in nodeList)
                {
                    if(bHide)
                    {
                        // Target 0 when hiding and 1.0 when showing.
                        TransitionUtil.GetTransitionData(ref data, node.transform, 0);
                    }
                    else
                    {
                        TransitionUtil.GetTransitionData(ref data, node.transform, 1.0f);
                    }
                }
                isTriggered = true;
            }
        }
        public override void UpdateTime(float time, float deltaTime)
        {
            // Progress is not clamped here, because SetTime only forwards times in [0, Duration].
            // Example: duration 2 and time 0.5 give f 0.25, so an entry going from 1 to 0 gets
            // alpha 1 + (0 - 1) * 0.25 = 0.75.
            var f = time / duration;
            foreach (var d in data)
            {
                float progress = f;
                var alpha = d.revertAlpha + (d.toAlpha - d.revertAlpha) * progress;
                d.setAplha(alpha);
            }
        }
        public override void End()
        {
            foreach (var d in data)
            {
                // Snaps to the target so the final state holds even when the last UpdateTime fell
                // short of the full duration.
                d.setAplha(d.toAlpha);
            }
        }
        public override void ReverseTrigger()
        {
        }
        public override void SetTime(float time, float deltaTime)
        {
            // Times outside the clip are ignored, which leaves the alphas where they last were.
            if (time >= 0f && time <= Duration)
            {
                UpdateTime(time, deltaTime);
            }
        }
        public override void Stop()
        {
        }
    }
}
