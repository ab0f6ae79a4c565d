/*
 * Defines cutscene timeline items: fades that blend the alpha of battle characters or of one actor
 * over the item's duration, and one-shot events that forward calls to the battle root. Each fade
 * item fills its TransitionData list in Trigger (or TriggerInit) by resolving transforms for the
 * chosen camp positions under the battle root, the animation root, or both, or from the item's
 * actor. UpdateTime then moves each entry's alpha from revertAlpha toward toAlpha along Curver,
 * and End sets toAlpha directly. CacheState walks the same selection as Trigger to hand RevertInfo
 * to the director through TransitionUtil, so the two must stay in step for the cached state to
 * cover the faded nodes. The event items call BattleRoot methods only when CutSceneUtility finds a
 * battle root.
 */
using System;
using System.Collections.Generic;
using DDirector;
using DDirector.Helpers;
using UnityEngine;

/// <summary>
/// Global fade item with no actor: it fades every character node picked by the four flags below,
/// with a target alpha of 1 for each node it selects.
/// </summary>
[CutsceneItem("DAction", "Fade In", CutsceneItemGenre.GlobalTriggerItem)]
public class FadeInEvent : DDirectorGlobalAction, IRevertable {
    /// <summary>
    /// Maps normalized item time (0 at the start, 1 at the duration) to a blend factor between
    /// revertAlpha and toAlpha; the default keys make it linear, so time/duration is used
    /// unchanged.
    /// </summary>
    public AnimationCurve Curver = new AnimationCurve(new Keyframe(0, 0), new Keyframe(1, 1));

    /// <summary>
    /// Fades the attacking camp's positions that appear in CutSceneData.Attack; when false, those
    /// positions are skipped entirely, not faded to another value.
    /// </summary>
    public bool AttackFadeIn = true;

    /// <summary>
    /// Same rule as AttackFadeIn, applied to positions listed in CutSceneData.Attacked for any camp
    /// other than the attacker's.
    /// </summary>
    public bool AttackedFadeIn = true;

    /// <summary>
    /// Only used in the battle-root branch: also fades the attacker camp's positions that are not
    /// listed in Attack. The animation branch ignores it.
    /// </summary>
    public bool AttackOtherFadeIn = false;

    /// <summary>
    /// Battle-root counterpart of AttackOtherFadeIn for the non-attacking camps' unlisted
    /// positions; ignored by the animation branch.
    /// </summary>
    public bool AttackedOtherFadeIn = false;

    /// <summary>
    /// Backing fields for the IRevertable properties; serialized so the chosen revert modes persist
    /// with the cutscene asset.
    /// </summary>
    [UnityEngine.SerializeField] private RevertMode editorRevertMode;
    [UnityEngine.SerializeField] private RevertMode runtimeRevertMode;

    /// <summary>
    /// Entries collected by Trigger and read by UpdateTime and End; each holds the node's
    /// revertAlpha and toAlpha and applies an alpha through setAplha.
    /// </summary>
    private List<TransitionData> data = new List<TransitionData>();
    private bool isTriggered;

    public RevertMode EditorRevertMode {
        get => editorRevertMode;
        set => editorRevertMode = value;
    }

    public RevertMode RuntimeRevertMode {
        get => runtimeRevertMode;
        set => runtimeRevertMode = value;
    }

    /// <summary>
    /// Builds RevertInfo for the same nodes Trigger would fade, by running the identical camp,
    /// position and flag selection and passing each node to GetRevertTransitionData. Returns an
    /// empty array when no CutSceneData or neither root is found.
    /// </summary>
    public RevertInfo[] CacheState() {
        List<RevertInfo> revertInfo = new List<RevertInfo>();
        BattleRoot battleRoot = CutSceneUtility.GetBattleRoot();
        AnimationRoot animationRoot = CutSceneUtility.GetAnimationRoot();
        // csd.Attack must hold at least one entry in both branches below, because Attack[0].camp
        // decides which camp is the attacker.
        CutSceneData csd = CutSceneUtility.GetCutSceneData(true);
        if (csd) {
            if (battleRoot || animationRoot) {
                // battle
                if (battleRoot) {
                    // Visits every CutSceneCamp × CampPosition pair; each pair either reaches the
                    // node lookup at the bottom of the body or is dropped by continue.
                    foreach (CutSceneData.CutSceneCamp camp in Enum.GetValues(typeof(CutSceneData.CutSceneCamp))) {
                        foreach (CutSceneData.CampPosition campPosition in Enum.GetValues(typeof(CutSceneData.CampPosition))) {
                            float fadeTo = 0;
                            // The camp of the first Attack entry counts as the attacking camp;
                            // every other camp value is checked against the Attacked list instead.
                            if (camp == csd.Attack[0].camp) {
                                bool included = false;
                                // Linear scan for whether this position is listed for the
                                // attacker; duplicates in the list make no difference, since the
                                // scan stops at the first match.
                                foreach (var campItem in csd.Attack) {
                                    if (campItem.pos == campPosition) {
                                        included = true;
                                        break;
                                    }
                                }

                                // Listed positions follow AttackFadeIn and unlisted ones follow
                                // AttackOtherFadeIn. For example, with AttackFadeIn true and
                                // AttackOtherFadeIn false, only the listed attacker positions
                                // reach the node lookup.
                                if (included) {
                                    if (AttackFadeIn == false) continue;
                                    fadeTo = 1;
                                }
                                else if (AttackOtherFadeIn) fadeTo = 1;
                                else continue;
                            }
                            else {
                                // Same selection for the other camps, using Attacked and the two
                                // Attacked flags.
                                bool included = false;
                                foreach (var campItem in csd.Attacked) {
                                    if (campItem.pos == campPosition) {
                                        included = true;
                                        break;
                                    }
                                }

                                if (included) {
                                    if (AttackedFadeIn == false) continue;
                                    fadeTo = 1;
                                }
                                else if (AttackedOtherFadeIn) fadeTo = 1;
                                else continue;
                            }

                            // In the battle scene a node is addressed directly by camp and
                            // position, so unlisted positions can be selected here too.
                            Transform root = CutSceneUtility.getPlayerRotationNode(battleRoot.gameObject, camp, campPosition);
                            TransitionUtil.GetRevertTransitionData(this, ref revertInfo, root);
                        }
                    }
                }

                // animation
                if (animationRoot) {
                    // Animation-root pass. Unlike the battle pass, it only ever selects positions
                    // present in the lists, because a node here is found by list index.
                    foreach (CutSceneData.CutSceneCamp camp in Enum.GetValues(typeof(CutSceneData.CutSceneCamp))) {
                        foreach (CutSceneData.CampPosition campPosition in Enum.GetValues(typeof(CutSceneData.CampPosition))) {
                            float fadeTo = 0;
                            Transform root = null;
                            if (camp == csd.Attack[0].camp) {
                                bool included = false;
                                // index counts the entries before the match; e.g. Attack = [{pos
                                // B}, {pos A}] and campPosition A gives index 1, which is cast to
                                // AttackPos.
                                int index = 0;
                                foreach (var campItem in csd.Attack) {
                                    if (campItem.pos == campPosition) {
                                        included = true;
                                        break;
                                    }

                                    index++;
                                }

                                // Unlisted positions are always skipped in this branch;
                                // AttackOtherFadeIn plays no part.
                                if (included) {
                                    if (AttackFadeIn == false) continue;
                                    fadeTo = 1;
                                }
                                else continue;

                                // The list index, not the CampPosition value, chooses the attack
                                // node under the animation root.
                                root = CutSceneUtility.getAttackNode(animationRoot.gameObject, (CutSceneAnimationPlay.AttackPos) index);
                            }
                            else {
                                bool included = false;
                                int index = 0;
                                foreach (var campItem in csd.Attacked) {
                                    if (campItem.pos == campPosition) {
                                        included = true;
                                        break;
                                    }
                                    index++;
                                }

                                if (included) {
                                    if (AttackedFadeIn == false) continue;
                                    fadeTo = 1;
                                }
                                else continue;

                                // Attacked side: the index into csd.Attacked is cast to
                                // AttackedPos to find the node.
                                root = CutSceneUtility.getAttackedNode(animationRoot.gameObject, (CutSceneAnimationPlay.AttackedPos) index);
                            }

                            // When both roots exist, both passes run, so revertInfo gathers
                            // entries from both scenes.
                            TransitionUtil.GetRevertTransitionData(this, ref revertInfo, root);
                        }
                    }
                }
            }
        }

        return revertInfo.ToArray();
    }

    void revert() {
    }

    /// <summary>
    /// Rebuilds data from scratch on each call; the selection mirrors CacheState, but each selected
    /// node is passed to GetTransitionData with fadeTo as its target alpha.
    /// </summary>
    public override void Trigger() {
        // Clearing first means a repeated Trigger replaces the earlier entries instead of
        // appending a second set for the same nodes.
        data.Clear();

        BattleRoot battleRoot = CutSceneUtility.GetBattleRoot();
        AnimationRoot animationRoot = CutSceneUtility.GetAnimationRoot();
        CutSceneData csd = CutSceneUtility.GetCutSceneData(true);

        // Without CutSceneData or either root, data stays empty, and UpdateTime and End then
        // change nothing.
        if (csd) {
            if (battleRoot || animationRoot) {
                // battle
                if (battleRoot) {
                    foreach (CutSceneData.CutSceneCamp camp in Enum.GetValues(typeof(CutSceneData.CutSceneCamp))) {
                        foreach (CutSceneData.CampPosition campPosition in Enum.GetValues(typeof(CutSceneData.CampPosition))) {
                            float fadeTo = 0;
                            // Same selection as CacheState: the first Attack entry's camp is the
                            // attacking camp.
                            if (camp == csd.Attack[0].camp) {
                                bool included = false;
                                foreach (var campItem in csd.Attack) {
                                    if (campItem.pos == campPosition) {
                                        included = true;
                                        break;
                                    }
                                }

                                // Reaching fadeTo = 1 on either path means the node is selected;
                                // skipped nodes get no TransitionData.
                                if (included) {
                                    if (AttackFadeIn == false) continue;
                                    fadeTo = 1;
                                }
                                else if (AttackOtherFadeIn) fadeTo = 1;
                                else continue;
                            }
                            else {
                                bool included = false;
                                foreach (var campItem in csd.Attacked) {
                                    if (campItem.pos == campPosition) {
                                        included = true;
                                        break;
                                    }
                                }

                                if (included) {
                                    if (AttackedFadeIn == false) continue;
                                    fadeTo = 1;
                                }
                                else if (AttackedOtherFadeIn) fadeTo = 1;
                                else continue;
                            }

                            // Battle nodes are looked up by camp and position, so positions
                            // selected through the Other flags are included.
                            Transform root = CutSceneUtility.getPlayerRotationNode(battleRoot.gameObject, camp, campPosition);
                            // Adds the node's entries to data with target alpha fadeTo, here
                            // always 1 once a node is selected.
                            TransitionUtil.GetTransitionData(ref data, root, fadeTo);
                        }
                    }
                }

                // animation
                if (animationRoot) {
                    // Animation pass: only listed positions, located by their index in Attack or
                    // Attacked as in CacheState.
                    foreach (CutSceneData.CutSceneCamp camp in Enum.GetValues(typeof(CutSceneData.CutSceneCamp))) {
                        foreach (CutSceneData.CampPosition campPosition in Enum.GetValues(typeof(CutSceneData.CampPosition))) {
                            float fadeTo = 0;
                            Transform root = null;
                            if (camp == csd.Attack[0].camp) {
                                bool included = false;
                                int index = 0;
                                foreach (var campItem in csd.Attack) {
                                    if (campItem.pos == campPosition) {
                                        included = true;
                                        break;
                                    }

                                    index++;
                                }

                                if (included) {
                                    if (AttackFadeIn == false) continue;
                                    fadeTo = 1;
                                }
                                else continue;

                                root = CutSceneUtility.getAttackNode(animationRoot.gameObject, (CutSceneAnimationPlay.AttackPos) index);
                            }
                            else {
                                bool included = false;
                                int index = 0;
                                foreach (var campItem in csd.Attacked) {
                                    if (campItem.pos == campPosition) {
                                        included = true;
                                        break;
                                    }
                                    index++;
                                }

                                if (included) {
                                    if (AttackedFadeIn == false) continue;
                                    fadeTo = 1;
                                }
                                else continue;

                                root = CutSceneUtility.getAttackedNode(animationRoot.gameObject, (CutSceneAnimationPlay.AttackedPos) index);
                            }

                            // Entries from the animation root are appended after any from the
                            // battle root in the same list.
                            TransitionUtil.GetTransitionData(ref data, root, fadeTo);
                        }
                    }
                }
            }
        }

        isTriggered = true;
    }

    /// <summary>
    /// Sets each entry's alpha by lerping revertAlpha to toAlpha by Curver(time / duration). E.g.
    /// revertAlpha 0.2, toAlpha 1, time 0.5, duration 2: ratio 0.25, linear curve 0.25, alpha 0.2 +
    /// 0.8 × 0.25 = 0.4.
    /// </summary>
    public override void UpdateTime(float time, float deltaTime) {
        // Normalizes elapsed item time so the curve is sampled over 0 to 1 regardless of the
        // item's length.
        float ratio = time / duration;

        foreach (TransitionData transitionData in data) {
            float curveRatio = Curver.Evaluate(ratio);
            // At curve value 0 the alpha equals revertAlpha; at 1 it equals toAlpha; curve values
            // outside 0 to 1 extrapolate past them.
            float alpha = transitionData.revertAlpha + (transitionData.toAlpha - transitionData.revertAlpha) * curveRatio;
            transitionData.setAplha(alpha);
        }
    }

    /// <summary>
    /// Applies each entry's final alpha directly, so the item finishes at toAlpha even if the last
    /// UpdateTime sample fell short of the end. It only touches entries from the latest Trigger.
    /// </summary>
    public override void End() {
        foreach (TransitionData transitionData in data) {
            transitionData.setAplha(transitionData.toAlpha);
        }
    }

    public override void ReverseEnd() {
    }

    public override void ReverseTrigger() {
        revert();
    }

    /// <summary>
    /// Scrubbing entry point: times outside 0 to Duration leave alphas as they were instead of
    /// sampling the curve out of range.
    /// </summary>
    public override void SetTime(float time, float deltaTime) {
        if (time >= 0 && time <= Duration) {
            UpdateTime(time, deltaTime);
        }
    }

    public override void Stop() {
        revert();
    }
}

/// <summary>
/// Actor-bound fade: fades only the transform of the actor the director passes in, always to target
/// alpha 1, with the same curve blending as FadeInEvent.
/// </summary>
[CutsceneItem("DAction", "Fade In Custom", CutsceneItemGenre.ActionItem)]
public class FadeInCustomEvent : DDirectorActorAction, IRevertable {
    /// <summary>
    /// Blend curve over normalized item time, linear by default, as in FadeInEvent.
    /// </summary>
    public AnimationCurve Curver = new AnimationCurve(new Keyframe(0, 0), new Keyframe(1, 1));
    [UnityEngine.SerializeField] private RevertMode editorRevertMode;
    [UnityEngine.SerializeField] private RevertMode runtimeRevertMode;
    private List<TransitionData> data = new List<TransitionData>();
    private bool isTriggered;

    public RevertMode EditorRevertMode {
        get => editorRevertMode;
        set => editorRevertMode = value;
    }

    public RevertMode RuntimeRevertMode {
        get => runtimeRevertMode;
        set => runtimeRevertMode = value;
    }

    /// <summary>
    /// Caches revert state for the first transform from GetActors only; any further actors get no
    /// RevertInfo.
    /// </summary>
    public RevertInfo[] CacheState() {
        List<RevertInfo> revertInfo = new List<RevertInfo>();

        List<Transform> Actors = GetActors();
        // An empty actor list or a null first actor yields an empty array instead of an exception.
        if (Actors.Count == 0 || Actors[0] == null) return revertInfo.ToArray();
        GameObject Actor = Actors[0].gameObject;
        if (Actor == null) return revertInfo.ToArray();
        Transform actorTrans = Actor.transform;
        // Revert data is taken from the actor's root transform, the same transform Trigger fades.
        TransitionUtil.GetRevertTransitionData(this, ref revertInfo, actorTrans);

        return revertInfo.ToArray();
    }

    void revert() {
    }

    /// <summary>
    /// Collects entries for this actor with target alpha 1; data is rebuilt on each call.
    /// </summary>
    public override void Trigger(GameObject Actor) {
        // A null actor returns before data.Clear, so entries from an earlier Trigger stay in
        // place.
        if (Actor == null) return;
        data.Clear();

        Transform ActorTrans = Actor.transform;
        // The target alpha 1 here is what End applies and what UpdateTime blends toward.
        TransitionUtil.GetTransitionData(ref data, ActorTrans, 1);

        isTriggered = true;
    }

    /// <summary>
    /// Same blend as FadeInEvent.UpdateTime; the Actor argument is not read, as entries already
    /// hold their nodes.
    /// </summary>
    public override void UpdateTime(GameObject Actor, float time, float deltaTime) {
        float ratio = time / duration;

        foreach (TransitionData transitionData in data) {
            float curveRatio = Curver.Evaluate(ratio);
            float alpha = transitionData.revertAlpha + (transitionData.toAlpha - transitionData.revertAlpha) * curveRatio;
            transitionData.setAplha(alpha);
        }
    }

    /// <summary>
    /// Snaps every collected entry to toAlpha, independent of which actor is passed.
    /// </summary>
    public override void End(GameObject Actor) {
        foreach (TransitionData transitionData in data) {
            transitionData.setAplha(transitionData.toAlpha);
        }
    }

    public override void ReverseEnd(GameObject Actor) {
    }

    public override void ReverseTrigger(GameObject Actor) {
        revert();
    }

    /// <summary>
    /// Only samples inside the item's 0 to Duration range, as in FadeInEvent.
    /// </summary>
    public override void SetTime(GameObject Actor, float time, float deltaTime) {
        if (time >= 0 && time <= Duration) {
            UpdateTime(Actor, time, deltaTime);
        }
    }

    public override void Stop(GameObject Actor) {
        revert();
    }
}

/// <summary>
/// Global fade that selects nodes exactly as FadeInEvent does, but with target alpha 0 for every
/// selected node.
/// </summary>
[CutsceneItem("DAction", "Fade Out", CutsceneItemGenre.GlobalTriggerItem)]
public class FadeOutEvent : DDirectorGlobalAction, IRevertable {
    public AnimationCurve Curver = new AnimationCurve(new Keyframe(0, 0), new Keyframe(1, 1));

    /// <summary>
    /// Fades the attacker camp's positions listed in Attack to alpha 0; when false they are left
    /// out.
    /// </summary>
    public bool AttackFadeOut = true;

    public bool AttackedFadeOut = true;

    /// <summary>
    /// Battle-root pass only: also fades the attacker camp's unlisted positions. The animation pass
    /// ignores it, as does AttackedOtherFadeOut.
    /// </summary>
    public bool AttackOtherFadeOut = false;

    public bool AttackedOtherFadeOut = false;

    [UnityEngine.SerializeField] private RevertMode editorRevertMode;
    [UnityEngine.SerializeField] private RevertMode runtimeRevertMode;

    private List<TransitionData> data = new List<TransitionData>();
    private bool isTriggered;

    public RevertMode EditorRevertMode {
        get => editorRevertMode;
        set => editorRevertMode = value;
    }

    public RevertMode RuntimeRevertMode {
        get => runtimeRevertMode;
        set => runtimeRevertMode = value;
    }

    /// <summary>
    /// Same selection and revert capture as FadeInEvent.CacheState, driven by the FadeOut flags.
    /// </summary>
    public RevertInfo[] CacheState() {
        List<RevertInfo> revertInfo = new List<RevertInfo>();
        BattleRoot battleRoot = CutSceneUtility.GetBattleRoot();
        AnimationRoot animationRoot = CutSceneUtility.GetAnimationRoot();
        CutSceneData csd = CutSceneUtility.GetCutSceneData(true);
        if (csd) {
            if (battleRoot || animationRoot) {
                // battle
                if (battleRoot) {
                    foreach (CutSceneData.CutSceneCamp camp in Enum.GetValues(typeof(CutSceneData.CutSceneCamp))) {
                        foreach (CutSceneData.CampPosition campPosition in Enum.GetValues(typeof(CutSceneData.CampPosition))) {
                            float fadeTo = 0;
                            // The first Attack entry's camp is treated as the attacker; csd.Attack
                            // must not be empty.
                            if (camp == csd.Attack[0].camp) {
                                bool included = false;
                                foreach (var campItem in csd.Attack) {
                                    if (campItem.pos == campPosition) {
                                        included = true;
                                        break;
                                    }
                                }

                                if (included) {
                                    if (AttackFadeOut == false) continue;
                                    // The target here is 0, so selection alone decides whether a
                                    // node is faded out.
                                    fadeTo = 0;
                                }
                                else if (AttackOtherFadeOut) fadeTo = 0;
                                else continue;
                            }
                            else {
                                bool included = false;
                                foreach (var campItem in csd.Attacked) {
                                    if (campItem.pos == campPosition) {
                                        included = true;
                                        break;
                                    }
                                }

                                if (included) {
                                    if (AttackedFadeOut == false) continue;
                                    fadeTo = 0;
                                }
                                else if (AttackedOtherFadeOut) fadeTo = 0;
                                else continue;
                            }

                            Transform root = CutSceneUtility.getPlayerRotationNode(battleRoot.gameObject, camp, campPosition);
                            TransitionUtil.GetRevertTransitionData(this, ref revertInfo, root);
                        }
                    }
                }

                // animation
                if (animationRoot) {
                    foreach (CutSceneData.CutSceneCamp camp in Enum.GetValues(typeof(CutSceneData.CutSceneCamp))) {
                        foreach (CutSceneData.CampPosition campPosition in Enum.GetValues(typeof(CutSceneData.CampPosition))) {
                            float fadeTo = 0;
                            Transform root = null;
                            if (camp == csd.Attack[0].camp) {
                                bool included = false;
                                int index = 0;
                                foreach (var campItem in csd.Attack) {
                                    if (campItem.pos == campPosition) {
                                        included = true;
                                        break;
                                    }

                                    index++;
                                }

                                if (included) {
                                    if (AttackFadeOut == false) continue;
                                    fadeTo = 0;
                                }
                                else continue;

                                // The index of the position within Attack picks the attack node
                                // under the animation root.
                                root = CutSceneUtility.getAttackNode(animationRoot.gameObject, (CutSceneAnimationPlay.AttackPos) index);
                            }
                            else {
                                bool included = false;
                                int index = 0;
                                foreach (var campItem in csd.Attacked) {
                                    if (campItem.pos == campPosition) {
                                        included = true;
                                        break;
                                    }
                                    index++;
                                }

                                if (included) {
                                    if (AttackedFadeOut == false) continue;
                                    fadeTo = 0;
                                }
                                else continue;

                                root = CutSceneUtility.getAttackedNode(animationRoot.gameObject, (CutSceneAnimationPlay.AttackedPos) index);
                            }

                            TransitionUtil.GetRevertTransitionData(this, ref revertInfo, root);
                        }
                    }
                }
            }
        }

        return revertInfo.ToArray();
    }

    void revert() {
    }

    /// <summary>
    /// Fills data once. It is called from both Trigger and End, and the isTriggered check makes the
    /// later call reuse the entries the first one collected.
    /// </summary>
    void TriggerInit() {
        // Once isTriggered is true, later calls leave data unchanged, so the node set is fixed
        // after the first collection.
        if (isTriggered == false) {
            // Clears before collecting, so a first collection never mixes with stale entries.
            data.Clear();

            BattleRoot battleRoot = CutSceneUtility.GetBattleRoot();
            AnimationRoot animationRoot = CutSceneUtility.GetAnimationRoot();
            CutSceneData csd = CutSceneUtility.GetCutSceneData(true);

            if (csd) {
                if (battleRoot || animationRoot) {
                    // battle
                    if (battleRoot) {
                        foreach (CutSceneData.CutSceneCamp camp in Enum.GetValues(typeof(CutSceneData.CutSceneCamp))) {
                            foreach (CutSceneData.CampPosition campPosition in Enum.GetValues(typeof(CutSceneData.CampPosition))) {
                                float fadeTo = 0;
                                if (camp == csd.Attack[0].camp) {
                                    bool included = false;
                                    foreach (var campItem in csd.Attack) {
                                        if (campItem.pos == campPosition) {
                                            included = true;
                                            break;
                                        }
                                    }

                                    if (included) {
                                        if (AttackFadeOut == false) continue;
                                        fadeTo = 0;
                                    }
                                    else if (AttackOtherFadeOut) fadeTo = 0;
                                    else continue;
                                }
                                else {
                                    bool included = false;
                                    foreach (var campItem in csd.Attacked) {
                                        if (campItem.pos == campPosition) {
                                            included = true;
                                            break;
                                        }
                                    }

                                    if (included) {
                                        if (AttackedFadeOut == false) continue;
                                        fadeTo = 0;
                                    }
                                    else if (AttackedOtherFadeOut) fadeTo = 0;
                                    else continue;
                                }

                                Transform root = CutSceneUtility.getPlayerRotationNode(battleRoot.gameObject, camp, campPosition);
                                // Adds each selected battle node with target alpha 0.
                                TransitionUtil.GetTransitionData(ref data, root, fadeTo);
                            }
                        }
                    }

                    // animation
                    if (animationRoot) {
                        foreach (CutSceneData.CutSceneCamp camp in Enum.GetValues(typeof(CutSceneData.CutSceneCamp))) {
                            foreach (CutSceneData.CampPosition campPosition in Enum.GetValues(typeof(CutSceneData.CampPosition))) {
                                float fadeTo = 0;
                                Transform root = null;
                                if (camp == csd.Attack[0].camp) {
                                    bool included = false;
                                    int index = 0;
                                    foreach (var campItem in csd.Attack) {
                                        if (campItem.pos == campPosition) {
                                            included = true;
                                            break;
                                        }

                                        index++;
                                    }

                                    if (included) {
                                        if (AttackFadeOut == false) continue;
                                        fadeTo = 0;
                                    }
                                    else continue;

                                    root = CutSceneUtility.getAttackNode(animationRoot.gameObject, (CutSceneAnimationPlay.AttackPos) index);
                                }
                                else {
                                    bool included = false;
                                    int index = 0;
                                    foreach (var campItem in csd.Attacked) {
                                        if (campItem.pos == campPosition) {
                                            included = true;
                                            break;
                                        }
                                        index++;
                                    }

                                    if (included) {
                                        if (AttackedFadeOut == false) continue;
                                        fadeTo = 0;
                                    }
                                    else continue;

                                    root = CutSceneUtility.getAttackedNode(animationRoot.gameObject, (CutSceneAnimationPlay.AttackedPos) index);
                                }

                                // Animation-root nodes are appended after the battle-root ones, as
                                // in FadeInEvent.
                                TransitionUtil.GetTransitionData(ref data, root, fadeTo);
                            }
                        }
                    }
                }
            }

            // Set after both passes, even if no CutSceneData or root was found; later TriggerInit
            // calls then keep the empty list.
            isTriggered = true;
        }
    }

    /// <summary>
    /// Collection goes through TriggerInit so that Trigger and End share one guarded setup path.
    /// </summary>
    public override void Trigger() {
        TriggerInit();
    }

    /// <summary>
    /// Blends from revertAlpha toward toAlpha (0 here) along Curver(time / duration). E.g.
    /// revertAlpha 1 at half duration with the linear curve gives alpha 0.5.
    /// </summary>
    public override void UpdateTime(float time, float deltaTime) {
        float ratio = time / duration;

        foreach (TransitionData transitionData in data) {
            float curveRatio = Curver.Evaluate(ratio);
            float alpha = transitionData.revertAlpha + (transitionData.toAlpha - transitionData.revertAlpha) * curveRatio;
            transitionData.setAplha(alpha);
        }
    }

    /// <summary>
    /// End runs TriggerInit first, so data is collected even if Trigger has not run on this
    /// instance; then every entry is set to toAlpha.
    /// </summary>
    public override void End() {
        TriggerInit();
        foreach (TransitionData transitionData in data) {
            transitionData.setAplha(transitionData.toAlpha);
        }
    }

    public override void ReverseEnd() {
    }

    public override void ReverseTrigger() {
        revert();
    }

    /// <summary>
    /// Updates alphas only for times within 0 to Duration.
    /// </summary>
    public override void SetTime(float time, float deltaTime) {
        if (time >= 0 && time <= Duration) {
            UpdateTime(time, deltaTime);
        }
    }

    public override void Stop() {
        revert();
    }
}

/// <summary>
/// Actor-bound fade out: fades only the passed actor's transform to alpha 0, mirroring
/// FadeInCustomEvent with the opposite target.
/// </summary>
[CutsceneItem("DAction", "Fade Out Custom", CutsceneItemGenre.ActionItem)]
public class FadeOutCustomEvent : DDirectorActorAction, IRevertable {
    public AnimationCurve Curver = new AnimationCurve(new Keyframe(0, 0), new Keyframe(1, 1));
    [UnityEngine.SerializeField] private RevertMode editorRevertMode;
    [UnityEngine.SerializeField] private RevertMode runtimeRevertMode;
    private List<TransitionData> data = new List<TransitionData>();
    private bool isTriggered;

    public RevertMode EditorRevertMode {
        get => editorRevertMode;
        set => editorRevertMode = value;
    }

    public RevertMode RuntimeRevertMode {
        get => runtimeRevertMode;
        set => runtimeRevertMode = value;
    }

    /// <summary>
    /// Captures revert data for the first actor from GetActors; it returns an empty array when
    /// there is none or it is null.
    /// </summary>
    public RevertInfo[] CacheState() {
        List<RevertInfo> revertInfo = new List<RevertInfo>();

        List<Transform> Actors = GetActors();
        if (Actors.Count == 0 || Actors[0] == null) return revertInfo.ToArray();
        GameObject Actor = Actors[0].gameObject;
        if (Actor == null) return revertInfo.ToArray();
        Transform actorTrans = Actor.transform;
        TransitionUtil.GetRevertTransitionData(this, ref revertInfo, actorTrans);

        return revertInfo.ToArray();
    }

    void revert() {
    }

    /// <summary>
    /// Rebuilds data for the given actor with target alpha 0; a null actor leaves earlier entries
    /// untouched.
    /// </summary>
    public override void Trigger(GameObject Actor) {
        if (Actor == null) return;
        data.Clear();

        Transform ActorTrans = Actor.transform;
        // Target alpha 0 is what End applies and UpdateTime blends toward.
        TransitionUtil.GetTransitionData(ref data, ActorTrans, 0);

        isTriggered = true;
    }

    /// <summary>
    /// Lerps from revertAlpha to toAlpha along Curver(time / duration); the Actor argument is not
    /// read.
    /// </summary>
    public override void UpdateTime(GameObject Actor, float time, float deltaTime) {
        float ratio = time / duration;

        foreach (TransitionData transitionData in data) {
            float curveRatio = Curver.Evaluate(ratio);
            float alpha = transitionData.revertAlpha + (transitionData.toAlpha - transitionData.revertAlpha) * curveRatio;
            transitionData.setAplha(alpha);
        }
    }

    /// <summary>
    /// Sets each entry to its final alpha of 0, whichever actor is passed.
    /// </summary>
    public override void End(GameObject Actor) {
        foreach (TransitionData transitionData in data) {
            transitionData.setAplha(transitionData.toAlpha);
        }
    }

    public override void ReverseEnd(GameObject Actor) {
    }

    public override void ReverseTrigger(GameObject Actor) {
        revert();
    }

    /// <summary>
    /// Scrubbing outside 0 to Duration leaves the current alphas unchanged.
    /// </summary>
    public override void SetTime(GameObject Actor, float time, float deltaTime) {
        if (time >= 0 && time <= Duration) {
            UpdateTime(Actor, time, deltaTime);
        }
    }

    public override void Stop(GameObject Actor) {
        revert();
    }
}

/// <summary>
/// One-shot global event that forwards a named event and its string arguments to the battle root
/// when it fires.
/// </summary>
[CutsceneItem("DAction", "Custom Event", CutsceneItemGenre.GlobalTriggerItem)]
public class CustomEvent : DDirectorGlobalEvent {
    /// <summary>
    /// Name passed to BattleRoot.StartEvent; hidden from the inspector, so it is set some other way
    /// than that field.
    /// </summary>
    [HideInInspector] public String eventName;
    /// <summary>
    /// Argument list passed unchanged to StartEvent along with eventName.
    /// </summary>
    public string[] data;


    // Start is called before the first frame update
    void Start() {
    }

    // Update is called once per frame
    void Update() {
    }

    public override void Reverse() {
    }

    /// <summary>
    /// Without a battle root, for example in a scene that only has an animation root, firing has no
    /// effect.
    /// </summary>
    public override void Trigger() {
        BattleRoot battleRoot = CutSceneUtility.GetBattleRoot();
        if (battleRoot) {
            battleRoot.StartEvent(eventName, data);
        }
    }

    public override void Stop() {
    }
}

/// <summary>
/// One-shot event that reports its fire time and a damage fraction to the battle root.
/// </summary>
[CutsceneItem("DAction", "Damage Start", CutsceneItemGenre.GlobalTriggerItem)]
public class DamageStartEvent : DDirectorGlobalEvent {
    /// <summary>
    /// Whole-number percentage converted to a fraction when the event fires; 100 means the full
    /// amount.
    /// </summary>
    public int percent = 100;

    // Start is called before the first frame update
    void Start() {
    }

    // Update is called once per frame
    void Update() {
    }

    public override void Reverse() {
    }

    public override void Trigger() {
        BattleRoot battleRoot = CutSceneUtility.GetBattleRoot();
        if (battleRoot) {
            // Dividing by 100f keeps the fraction: percent 50 gives 0.5, where integer division 50
            // / 100 would give 0. firetime is passed along as the event's place on the timeline.
            battleRoot.DamageStartEvent(firetime, percent / 100f);
        }
    }

    public override void Stop() {
    }
}

/// <summary>
/// One-shot event that reports its fire time to the battle root.
/// </summary>
[CutsceneItem("DAction", "Dead Start", CutsceneItemGenre.GlobalTriggerItem)]
public class DeadStartEvent : DDirectorGlobalEvent {
    public DeadStartEvent() {
    }

    // Start is called before the first frame update
    void Start() {
    }

    // Update is called once per frame
    void Update() {
    }

    public override void Reverse() {
    }

    public override void Trigger() {
        BattleRoot battleRoot = CutSceneUtility.GetBattleRoot();
        if (battleRoot) {
            // Runs only when a battle root exists; firetime tells BattleRoot where on the timeline
            // this event sits.
            battleRoot.DeadStartEvent(firetime);
        }
    }

    public override void Stop() {
    }
}

/// <summary>
/// One-shot event that starts the battle root's "CovertEvent" and implements IRevertable with an
/// empty cached state.
/// </summary>
[CutsceneItem("DAction", "Covert", CutsceneItemGenre.GlobalTriggerItem)]
public class CovertEvent : DDirectorGlobalEvent, IRevertable {
    private bool isTriggered;
    [SerializeField] private RevertMode editorRevertMode;
    [SerializeField] private RevertMode runtimeRevertMode;

    public RevertMode EditorRevertMode {
        get => editorRevertMode;
        set => editorRevertMode = value;
    }

    public RevertMode RuntimeRevertMode {
        get => runtimeRevertMode;
        set => runtimeRevertMode = value;
    }

    /// <summary>
    /// No nodes are captured, so the director receives an empty RevertInfo array.
    /// </summary>
    public RevertInfo[] CacheState() {
        List<RevertInfo> revertInfo = new List<RevertInfo>();

        return revertInfo.ToArray();
    }

    public override void Reverse() {
    }

    public override void Trigger() {
        BattleRoot battleRoot = CutSceneUtility.GetBattleRoot();
        if (battleRoot) {
            // Unlike CustomEvent, the event name is fixed in code and no argument array is passed.
            battleRoot.StartEvent("CovertEvent");
        }
    }

    /// <summary>
    /// Stopping the item routes through Reverse, so both share one path.
    /// </summary>
    public override void Stop() {
        Reverse();
    }
}
