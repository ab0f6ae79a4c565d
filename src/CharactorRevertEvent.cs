/*
 * Puts battle fighters, their effects, editor-placed nodes, animations, follow cameras and the
 * scenery node back into a neutral state when a cutscene event fires, and can first build undo
 * records for all of it. CacheState reads the current values and returns them as RevertInfo
 * records. It therefore has to run before Trigger changes anything, or the records will hold the
 * already reset values. Both methods fetch CutSceneData, the battle root and the animation root
 * from CutSceneUtility. When the animation root exists, its attack and attacked node slots are
 * used; otherwise every camp and position pair under the battle root is walked. Each kind of work
 * has its own bool switch and its own filter field, and the two private finders look up the
 * scenery and global effect nodes on demand.
 */
using System.Collections.Generic;
using UnityEngine;
using DDirector;
using DDirector.Helpers;
using DG.Tweening;

/// <summary>
/// Timeline event that puts fighters back to a neutral pose. Each group of work below has its own
/// on/off flag and a filter that picks which fighters it touches. CacheState and Trigger run the
/// same selection, so any change to one must be made in the other as well.
/// </summary>
[CutsceneItem("DAction", "Character Revert", CutsceneItemGenre.GlobalItem)]
public class CharactorRevertEvent : DDirectorGlobalEvent, IRevertable
{		
		/// <summary>
		/// Switches the activation step on or off. In CacheState it adds one SetActive record per
		/// selected fighter node. In Trigger it turns the selected nodes on, with fighters chosen
		/// by revertNodeActiveType.
		/// </summary>
		[HideInInspector]
		public bool revertNodeActive = true;
		/// <summary>
		/// Switches the opacity step on or off. Trigger collects TransitionData for every selected
		/// node and drives it to full alpha. CacheState asks TransitionUtil for the matching undo
		/// records for the same nodes.
		/// </summary>
		[HideInInspector]
		public bool revertNodeVisible = true;
		/// <summary>
		/// Switches the effect step on or off. That step hides every EditorEffectNode under the
		/// selected fighters. It also hides those under the global effect node when
		/// revertEffectNodeType is Global or ALL.
		/// </summary>
		[HideInInspector]
		public bool revertEffectNode = true;
		/// <summary>
		/// Switches the attack root step on or off. This step has no filter field. It does nothing
		/// when only the battle root is available, because both CacheState and Trigger require an
		/// animation root for it.
		/// </summary>
		[HideInInspector]
		public bool revertAttackNode = true;
		/// <summary>
		/// Switches the editor node step on or off. That step resets the local transforms of
		/// BaseEditorNode components under the selected fighters. Fighters are chosen by
		/// revertEditorNodeType, and revertEditorType decides which component subclasses count.
		/// </summary>
		[HideInInspector]
		public bool revertEditorNode = true;
		/// <summary>
		/// Switches the animation step on or off. That step unpauses each selected fighter's
		/// AnimationControll and sends it to its idle animation, unless it is already idle or dead.
		/// </summary>
		[HideInInspector]
		public bool revertAction = true;
		/// <summary>
		/// This flag and deleteAnimation are the only switches left visible in the inspector. The
		/// others are hidden and keep the defaults shown here unless a custom editor sets them.
		/// </summary>
		public bool revertBuild = true;
        /// <summary>
        /// When true, Trigger destroys the whole animation root before any other step runs. The
        /// later steps then fall back to the battle root's player nodes.
        /// </summary>
        public bool deleteAnimation = false;
		/// <summary>
		/// With ALL, every fighter slot is selected. The other values narrow the selection to
		/// attackers, to targets, or to one target slot.
		/// </summary>
		[HideInInspector]
		public RevertType revertNodeActiveType = RevertType.ALL;
		/// <summary>
		/// Filter for the opacity step. For example, with Attacked1 only the first entry of
		/// CutSceneData.Attacked is faded in, whichever CampPosition that entry holds. On the
		/// battle root path, positions left out of the lists can also be picked through AttackOther
		/// or AttackedOther.
		/// </summary>
		[HideInInspector]
		public RevertType revertNodeVisibleType = RevertType.ALL;
		/// <summary>
		/// Filter for the effect step. It is the only filter typed as EffectRevertType, so it is
		/// also the only one that can take Global. The Global value appears only in the global node
		/// check and not in the per-fighter checks.
		/// </summary>
		[HideInInspector]
		public EffectRevertType revertEffectNodeType = EffectRevertType.ALL;
		/// <summary>
		/// Filter for the editor node step. On the animation root path the whole attacker loop runs
		/// only when this field is Attack (value 0), AttackAndAttacked or ALL. AttackOther selects
		/// no attacker slot there.
		/// </summary>
		[HideInInspector]
		public RevertType revertEditorNodeType = RevertType.ALL;
		/// <summary>
		/// Player skips nodes that are EditorEffectNode, Effect keeps only those nodes, and ALL
		/// keeps every BaseEditorNode.
		/// </summary>
		[HideInInspector]
		public RevertEditorType revertEditorType = RevertEditorType.Player;
		/// <summary>
		/// Filter for the animation step. This step finds fighters through getAttackPlayerNode,
		/// getAttackedPlayerNode or getPlayer, rather than the node lookups that the activation,
		/// opacity, effect and editor steps use.
		/// </summary>
		[HideInInspector]
		public RevertType revertActionType = RevertType.ALL;

		/// <summary>
		/// Holds an attack root transform and the local position it had before it was moved.
		/// </summary>
		private class revertAttackNodeData
		{
			/// <summary>
			/// The attack or attacked root that the attack root step moves.
			/// </summary>
			public Transform trans;
			/// <summary>
			/// Local position relative to the parent, which is the value the attack root step sets
			/// to zero.
			/// </summary>
			public Vector3 revertPosition;
		}
		private List<revertAttackNodeData> revertAttackNodeList = new List<revertAttackNodeData>();

		/// <summary>
		/// Holds a full local transform snapshot of an editor-placed node, taken before Trigger
		/// resets it to identity.
		/// </summary>
		private class revertEditorNodeData
		{
			/// <summary>
			/// The transform of the BaseEditorNode that Trigger resets.
			/// </summary>
			public Transform trans;
			public Vector3 revertPosition;
			/// <summary>
			/// Local rotation captured as a separate Quaternion value, so the later reset to
			/// identity does not change it.
			/// </summary>
			public Quaternion revertRotation;
			public Vector3 revertScale;
		}
		/// <summary>
		/// Filled by Trigger's editor node step with one entry per node it resets. It is cleared at
		/// the start of that step, so each fire replaces the previous snapshot instead of adding to
		/// it.
		/// </summary>
		private List<revertEditorNodeData> revertEditorNodeList = new List<revertEditorNodeData>();

		/// <summary>
		/// Holds a node's activeSelf value from before Trigger turned it on.
		/// </summary>
		private struct revertNodeActiveData
		{
			public Transform trans;
			/// <summary>
			/// The flag as read just before Trigger called SetActive(true) on the node.
			/// </summary>
			public bool revertActive;
		}
		/// <summary>
		/// Cleared on every Trigger that gets past the root and data checks, before the optional
		/// delete of the animation root. On the animation root path only nodes that were inactive
		/// are added, so every entry from that path holds false.
		/// </summary>
		private List<revertNodeActiveData> revertNodeActiveList = new List<revertNodeActiveData>();

		/// <summary>
		/// Holds the fade records built by TransitionUtil.GetTransitionData. Trigger clears and
		/// refills this list on every fire.
		/// </summary>
		private List<TransitionData> revertNodeVisibleList = new List<TransitionData>();

		/// <summary>
		/// Holds an effect node's activeSelf value from before Trigger turned it off.
		/// </summary>
		private struct revertEffectNodeData
		{
			public Transform trans;
			/// <summary>
			/// The effect's own activeSelf, not activeInHierarchy, read just before Trigger turned
			/// it off.
			/// </summary>
			public bool revertActive;
		}
		/// <summary>
		/// One entry per EditorEffectNode that Trigger hides under a fighter, inactive ones
		/// included. GetComponentsInChildren also returns a component on the searched node itself,
		/// so nested effects each get their own entry. Global effects are hidden without adding
		/// entries here.
		/// </summary>
		private List<revertEffectNodeData> revertEffectNodeList = new List<revertEffectNodeData>();
		/// <summary>
		/// Set only at the end of a Trigger that found a battle or animation root and cutscene
		/// data. An early exit leaves it unchanged.
		/// </summary>
		private bool isTriggered = false;

		/// <summary>
		/// Serialized backing field, so the mode chosen in the inspector or through the property is
		/// saved with the cutscene. It starts at RevertMode.ALL.
		/// </summary>
		[SerializeField]
		RevertMode editorRevertMode = RevertMode.ALL;
		/// <summary>
		/// Passes straight through to editorRevertMode. Setting it changes nothing else in this
		/// class.
		/// </summary>
		public RevertMode EditorRevertMode { get { return editorRevertMode; } set { editorRevertMode = value; } }

		/// <summary>
		/// Separate serialized backing field for the runtime mode. It also starts at
		/// RevertMode.ALL.
		/// </summary>
		[SerializeField]
		RevertMode runtimeRevertMode = RevertMode.ALL;
		/// <summary>
		/// Passes straight through to runtimeRevertMode, in the same way as EditorRevertMode.
		/// </summary>
		public RevertMode RuntimeRevertMode { get { return runtimeRevertMode; } set { runtimeRevertMode = value; } }

		// エフェクトの巻き戻しタイプ
		public enum EffectRevertType
		{
				/// <summary>
				/// Value 0. The animation root effect and editor node steps compare (int)type
				/// directly with 0, so this member must stay first.
				/// </summary>
				Attack,		// 攻撃側
				/// <summary>
				/// Value 1. It only takes effect on the battle root path, for attacker-camp
				/// positions that are not in the Attack list.
				/// </summary>
				AttackOther,	// 攻撃側その他

				/// <summary>
				/// Attacked1 to Attacked5 hold values 2 to 6. Every filter compares (int)type with
				/// 2 plus a target index, so these five members must stay consecutive and start at
				/// 2, or the numbered filters will select the wrong slots.
				/// </summary>
				Attacked1,
				Attacked2,
				Attacked3,
				Attacked4,
				Attacked5,

				/// <summary>
				/// Value 7. It selects positions in a non-attacker camp that are not in the
				/// Attacked list, and it only takes effect on battle root paths.
				/// </summary>
				AttackedOther,	// 被攻撃側その他
				Attacked,	// 被攻撃側
				AttackAndAttacked, // 攻撃側と被攻撃側
				/// <summary>
				/// Value 10. In RevertType the same value belongs to ALL, so casting between the
				/// two enums would turn Global into ALL.
				/// </summary>
				Global, // グローバル
				/// <summary>
				/// Value 11 here, one higher than RevertType.ALL, because Global sits before it.
				/// </summary>
				ALL,		// 全キャラ
		}
		// 巻き戻しタイプ
		public enum RevertType
		{
				/// <summary>
				/// The values match EffectRevertType from Attack up to AttackAndAttacked (9). Only
				/// ALL differs, being 10 here and 11 there.
				/// </summary>
				Attack,		// 攻撃側
				AttackOther,	// 攻撃側その他

				/// <summary>
				/// Same numbered-slot rule as in EffectRevertType. Attacked1 is 2, and each later
				/// slot adds one.
				/// </summary>
				Attacked1,
				Attacked2,
				Attacked3,
				Attacked4,
				Attacked5,

				AttackedOther,	// 被攻撃側その他
				Attacked,	// 被攻撃側
				AttackAndAttacked, // 攻撃側と被攻撃側
				/// <summary>
				/// Value 10. Every selection test in this class lists ALL explicitly, so it matches
				/// every attacker and target position the lists allow.
				/// </summary>
				ALL,		// 全キャラ
		}

		/// <summary>
		/// Chooses which BaseEditorNode subclasses the editor node step touches. The field default
		/// is Player, not the first member.
		/// </summary>
		public enum RevertEditorType
		{
				/// <summary>
				/// Value 0. Neither the Player nor the Effect branch runs, so every BaseEditorNode
				/// is kept, effect nodes included.
				/// </summary>
				ALL,		// 全部
				Player,	// プレイヤーのみ
				/// <summary>
				/// Keeps only components that are EditorEffectNode instances and skips every other
				/// BaseEditorNode.
				/// </summary>
				Effect, //エフェクトのみ
		}

    /// <summary>
    /// Builds undo records for every value Trigger would change, reading the current values before
    /// Trigger runs. Each RevertInfo holds a target, the member name to apply, and the old value.
    /// Returns an empty array when neither root exists or there is no cutscene data.
    /// </summary>
    public RevertInfo[] CacheState()
    {
        // Records are added in the same step order in which Trigger applies its changes:
        // activation, opacity, effects, attack roots, editor nodes, animations, then cameras and
        // scenery.
        List<RevertInfo> _clip_info = new List<RevertInfo>();
        // The data and both roots are looked up fresh on each call, so the records reflect the
        // scene at the moment CacheState runs and not when the event was created.
        CutSceneData m_cutscene_data = CutSceneUtility.GetCutSceneData(true);
        BattleRoot m_battle_root = CutSceneUtility.GetBattleRoot();
        // Trigger destroys the animation root first when deleteAnimation is set, so the records
        // are then taken from the battle root that it changes instead.
        AnimationRoot m_animation_root = deleteAnimation ? null : CutSceneUtility.GetAnimationRoot();
        // Either root is enough to proceed. Whenever the animation root exists it takes priority,
        // and the battle root is used only in the else branches.
        if (m_battle_root != null || m_animation_root != null)
        {
            // The data is tested through its implicit bool conversion. When that test fails, no
            // record is made and an empty array is returned.
            if (m_cutscene_data)
            {
                // Every selected node's current activeSelf is recorded, whether or not Trigger
                // will change it. Nodes that are already active therefore get a record as well,
                // which puts them back to true on undo.
                if (revertNodeActive == true)
                {
                    if (m_animation_root != null)
                    {
                        int _index = 0;
                        // AttackPos slots are matched only by the Attack, AttackAndAttacked and
                        // ALL filters. No single attacker slot can be picked, so _index is counted
                        // but never compared here.
                        foreach (CutSceneAnimationPlay.AttackPos _pos in System.Enum.GetValues(typeof(CutSceneAnimationPlay.AttackPos)))
                        {
                            // This test does not depend on the slot, so either every AttackPos
                            // slot is visited or none is.
                            if ((revertNodeActiveType == RevertType.Attack) || (revertNodeActiveType == RevertType.AttackAndAttacked) || (revertNodeActiveType == RevertType.ALL))
                            {
                                // A lookup that yields no transform fails the check below and adds
                                // nothing. The slot still counts towards _index.
                                Transform m_atack_node = CutSceneUtility.getAttackNode(m_animation_root.gameObject, _pos);
                                if (m_atack_node)
                                {
                                    _clip_info.Add(new RevertInfo(this, m_atack_node.gameObject, "SetActive", m_atack_node.gameObject.activeSelf));
                                }
                            }
                            _index++;
                        }
                        _index = 0;
                        // The second loop visits target slots in AttackedPos order. _index
                        // advances for every slot, even one whose node is missing, so the numbered
                        // filters keep their meaning.
                        foreach (CutSceneAnimationPlay.AttackedPos _pos in System.Enum.GetValues(typeof(CutSceneAnimationPlay.AttackedPos)))
                        {
                            // Attacked1 to Attacked5 pick one target slot by enum order. For
                            // example, Attacked2 (value 3) matches only the second AttackedPos
                            // value (_index 1).
                            if (((int)revertNodeActiveType == (2 + _index)) || (revertNodeActiveType == RevertType.Attacked) || (revertNodeActiveType == RevertType.AttackAndAttacked) || (revertNodeActiveType == RevertType.ALL))
                            {
                                // Example: with the filter Attacked1 (value 2), only _index 0
                                // passes, because 2 plus 0 is 2. Later slots fail unless the
                                // filter is Attacked, AttackAndAttacked or ALL.
                                Transform m_attacked_node = CutSceneUtility.getAttackedNode(m_animation_root.gameObject, _pos);
                                if (m_attacked_node)
                                {
                                    _clip_info.Add(new RevertInfo(this, m_attacked_node.gameObject, "SetActive", m_attacked_node.gameObject.activeSelf));
                                }
                            }
                            _index++;
                        }
                    }
                    else
                    {
                        // On the battle root path, every camp/position pair is checked. The camp
                        // of the first Attack entry counts as the attacker camp, so Attack must
                        // not be empty.
                        foreach (CutSceneData.CutSceneCamp _camp in System.Enum.GetValues(typeof(CutSceneData.CutSceneCamp)))
                        {
                            // Every CampPosition is tried in every camp. A camp and position pair
                            // that maps to no player root node adds nothing.
                            foreach (CutSceneData.CampPosition _pos in System.Enum.GetValues(typeof(CutSceneData.CampPosition)))
                            {
                                // Becomes true only when this position's role in the cutscene
                                // lists matches the filter. The node lookup that follows is shared
                                // by both branches.
                                bool isOk = false;
                                // Positions listed in Attack are attackers, and other positions in
                                // the same camp fall under AttackOther.
                                if (_camp == m_cutscene_data.Attack[0].camp)
                                {
                                    // _index is computed in this attacker branch, but the attacker
                                    // tests below never read it, because no single attacker slot
                                    // can be chosen.
                                    int _index = 0;
                                    bool isPosHave = false;
                                    // The attacker entries are scanned by position only, and the
                                    // entry's camp field is not compared. The first entry with
                                    // this position ends the scan.
                                    foreach (CutSceneData.Camp m_attacker in m_cutscene_data.Attack)
                                    {
                                        if (m_attacker.pos == _pos)
                                        {
                                            isPosHave = true;
                                            break;
                                        }
                                        _index++;
                                    }
                                    if (isPosHave == true)
                                    {
                                        if (revertNodeActiveType == RevertType.Attack || revertNodeActiveType == RevertType.AttackAndAttacked || revertNodeActiveType == RevertType.ALL)
                                        {
                                            isOk = true;
                                        }
                                    }
                                    else
                                    {
                                        // Example: the attacker camp has positions A, B and C, and
                                        // Attack lists only A. With AttackOther, B and C are
                                        // selected and A is not.
                                        if ((revertNodeActiveType == RevertType.AttackOther || revertNodeActiveType == RevertType.ALL))
                                        {
                                            isOk = true;
                                        }
                                    }
                                }
                                else
                                {
                                    int _index = 0;
                                    bool isPosHave = false;
                                    // This branch serves every camp other than the attacker camp.
                                    // With more than two camps, each of them is checked against
                                    // the same Attacked list by position alone.
                                    foreach (CutSceneData.Camp m_attacked in m_cutscene_data.Attacked)
                                    {
                                        if (m_attacked.pos == _pos)
                                        {
                                            isPosHave = true;
                                            break;
                                        }
                                        _index++;
                                    }
                                    if (isPosHave == true)
                                    {
                                        // _index here is the position's place in the Attacked
                                        // list, not its CampPosition value. Attacked1 therefore
                                        // means the first listed target.
                                        if ((int)revertNodeActiveType == (2 + _index) || revertNodeActiveType == RevertType.Attacked || revertNodeActiveType == RevertType.AttackAndAttacked || revertNodeActiveType == RevertType.ALL)
                                        {
                                            // Example: Attacked lists positions B then A, and the
                                            // filter is Attacked2 (value 3). A is found at _index
                                            // 1 and 2 plus 1 is 3, so A is selected. B is at
                                            // _index 0 and is not.
                                            isOk = true;
                                        }
                                    }
                                    else
                                    {
                                        // AttackedOther picks positions of a non-attacker camp
                                        // that are missing from the Attacked list.
                                        if ((revertNodeActiveType == RevertType.AttackedOther || revertNodeActiveType == RevertType.ALL))
                                        {
                                            isOk = true;
                                        }
                                    }
                                }
                                if (isOk == true)
                                {
                                    // getPlayerRootNode takes the battle root, the camp and the
                                    // position. This node is the only one the battle branch
                                    // records for activation.
                                    Transform m_node = CutSceneUtility.getPlayerRootNode(m_battle_root.gameObject, _camp, _pos);
                                    if (m_node)
                                    {
                                        _clip_info.Add(new RevertInfo(this, m_node.gameObject, "SetActive", m_node.gameObject.activeSelf));
                                    }
                                }
                            }
                        }
                    }
                }

                // Opacity records are gathered whatever each node's current alpha is. Which
                // members and values are recorded is decided inside TransitionUtil.
                if (revertNodeVisible == true)
                {
                    if (m_animation_root != null)
                    {
                        // Camp and position pairs are walked here, instead of the AttackPos and
                        // AttackedPos enums, because each node slot comes from the position's
                        // index in the cutscene lists.
                        foreach (CutSceneData.CutSceneCamp _camp in System.Enum.GetValues(typeof(CutSceneData.CutSceneCamp)))
                        {
                            foreach (CutSceneData.CampPosition _pos in System.Enum.GetValues(typeof(CutSceneData.CampPosition)))
                            {
                                float fAlpha = 1f;
                                Transform m_node = null;
                                // On the animation root path, only positions that appear in the
                                // cutscene lists are used. AttackOther and AttackedOther can never
                                // match here because unlisted positions are skipped.
                                if (_camp == m_cutscene_data.Attack[0].camp)
                                {
                                    bool isPosHave = false;
                                    int _index = 0;
                                    foreach (CutSceneData.Camp m_attacker in m_cutscene_data.Attack)
                                    {
                                        if (m_attacker.pos == _pos)
                                        {
                                            isPosHave = true;
                                            break;
                                        }
                                        _index++;
                                    }
                                    if (isPosHave == true)
                                    {
                                        // The test is inverted compared with the battle root path:
                                        // a listed attacker position is skipped unless the filter
                                        // includes attackers.
                                        if (revertNodeVisibleType != RevertType.Attack && revertNodeVisibleType != RevertType.AttackAndAttacked && revertNodeVisibleType != RevertType.ALL)
                                        {
                                            continue;
                                        }
                                    }
                                    else
                                    {
                                        continue;
                                    }
                                    // The node is looked up by the position's index in the Attack
                                    // list, cast to AttackPos. This assumes the animation root
                                    // lays out its attack nodes in the same order as that list.
                                    m_node = CutSceneUtility.getAttackNode(m_animation_root.gameObject, (CutSceneAnimationPlay.AttackPos)_index);
                                }
                                else
                                {
                                    // The target side uses the same index lookup. Here _index is
                                    // kept, because it becomes both the filter slot number and the
                                    // AttackedPos slot.
                                    bool isPosHave = false;
                                    int _index = 0;
                                    foreach (CutSceneData.Camp m_attacked in m_cutscene_data.Attacked)
                                    {
                                        if (m_attacked.pos == _pos)
                                        {
                                            isPosHave = true;
                                            break;
                                        }
                                        _index++;
                                    }
                                    if (isPosHave == true)
                                    {
                                        // Example: Attacked lists C then A, and the filter is
                                        // Attacked2 (value 3). C has _index 0, and 2 plus 0 is not
                                        // 3, so it is skipped. A has _index 1, and 2 plus 1 is 3,
                                        // so its node is used.
                                        if ((int)revertNodeVisibleType != (2 + _index) && revertNodeVisibleType != RevertType.Attacked && revertNodeVisibleType != RevertType.AttackAndAttacked && revertNodeVisibleType != RevertType.ALL)
                                        {
                                            continue;
                                        }
                                    }
                                    else
                                    {
                                        continue;
                                    }
                                    // Same cast from index to slot as in the attacker branch. The
                                    // position's place in Attacked becomes the AttackedPos value.
                                    m_node = CutSceneUtility.getAttackedNode(m_animation_root.gameObject, (CutSceneAnimationPlay.AttackedPos)_index);
                                }
                                // TransitionUtil gathers the undo records for this node's
                                // visibility, in the same way Trigger gathers its fade data.
                                TransitionUtil.GetRevertTransitionData(this, ref _clip_info, m_node);
                            }
                        }
                    }
                    else
                    {
                        // The battle root branch uses the same isOk selection as the activation
                        // step, so AttackOther and AttackedOther can pick positions missing from
                        // the lists.
                        foreach (CutSceneData.CutSceneCamp _camp in System.Enum.GetValues(typeof(CutSceneData.CutSceneCamp)))
                        {
                            foreach (CutSceneData.CampPosition _pos in System.Enum.GetValues(typeof(CutSceneData.CampPosition)))
                            {
                                bool isOk = false;
                                if (_camp == m_cutscene_data.Attack[0].camp)
                                {
                                    int _index = 0;
                                    bool isPosHave = false;
                                    foreach (CutSceneData.Camp m_attacker in m_cutscene_data.Attack)
                                    {
                                        if (m_attacker.pos == _pos)
                                        {
                                            isPosHave = true;
                                            break;
                                        }
                                        _index++;
                                    }
                                    if (isPosHave == true)
                                    {
                                        if (revertNodeVisibleType == RevertType.Attack || revertNodeVisibleType == RevertType.AttackAndAttacked || revertNodeVisibleType == RevertType.ALL)
                                        {
                                            isOk = true;
                                        }
                                    }
                                    else
                                    {
                                        if ((revertNodeVisibleType == RevertType.AttackOther || revertNodeVisibleType == RevertType.ALL))
                                        {
                                            isOk = true;
                                        }
                                    }
                                }
                                else
                                {
                                    int _index = 0;
                                    bool isPosHave = false;
                                    foreach (CutSceneData.Camp m_attacked in m_cutscene_data.Attacked)
                                    {
                                        if (m_attacked.pos == _pos)
                                        {
                                            isPosHave = true;
                                            break;
                                        }
                                        _index++;
                                    }
                                    if (isPosHave == true)
                                    {
                                        if ((int)revertNodeVisibleType == (2 + _index) || revertNodeVisibleType == RevertType.Attacked || revertNodeVisibleType == RevertType.AttackAndAttacked || revertNodeVisibleType == RevertType.ALL)
                                        {
                                            isOk = true;
                                        }
                                    }
                                    else
                                    {
                                        if ((revertNodeVisibleType == RevertType.AttackedOther || revertNodeVisibleType == RevertType.ALL))
                                        {
                                            isOk = true;
                                        }
                                    }
                                }
                                if (isOk == true)
                                {
                                    // Selected battle root nodes go straight to TransitionUtil,
                                    // the same way Trigger's battle root branch hands them over
                                    // for fading.
                                    Transform m_node = CutSceneUtility.getPlayerRootNode(m_battle_root.gameObject, _camp, _pos);
                                    TransitionUtil.GetRevertTransitionData(this, ref _clip_info, m_node);
                                }
                            }
                        }
                    }
                }

                if (revertEffectNode == true)
                {
                    if (m_animation_root != null)
                    {
                        int _index = 0;
                        // _index is 0 at this point, so the first check matches only
                        // EffectRevertType.Attack.
                        if ((int)revertEffectNodeType == _index || revertEffectNodeType == EffectRevertType.AttackAndAttacked || revertEffectNodeType == EffectRevertType.ALL)
                        {
                            // This loop is entered once for all attacker slots, because the test
                            // above does not depend on the slot.
                            _index = 0;
                            foreach (CutSceneAnimationPlay.AttackPos _pos in System.Enum.GetValues(typeof(CutSceneAnimationPlay.AttackPos)))
                            {
                                Transform m_node = CutSceneUtility.getAttackNode(m_animation_root.gameObject, _pos);
                                if (m_node)
                                {
                                    // The true argument includes inactive children. Effects that
                                    // are already hidden are recorded as well, so undo restores
                                    // their state exactly.
                                    EditorEffectNode[] _list = m_node.GetComponentsInChildren<EditorEffectNode>(true);
                                    // Each effect gives one SetActive record with its own
                                    // activeSelf. An effect under a hidden parent therefore gets
                                    // back its own flag on undo, not the parent's state.
                                    foreach (EditorEffectNode m_effect in _list)
                                    {
                                        if (m_effect)
                                        {
                                            _clip_info.Add(new RevertInfo(this, m_effect.gameObject, "SetActive", m_effect.gameObject.activeSelf));
                                        }
                                    }
                                }
                                _index++;
                            }
                        }
                        _index = 0;
                        // Target slots use the test for each slot. For example, Attacked3 (value
                        // 4) records effects only under the third AttackedPos slot, at _index 2.
                        foreach (CutSceneAnimationPlay.AttackedPos _pos in System.Enum.GetValues(typeof(CutSceneAnimationPlay.AttackedPos)))
                        {
                            if ((int)revertEffectNodeType == (2 + _index) || revertEffectNodeType == EffectRevertType.Attacked || revertEffectNodeType == EffectRevertType.AttackAndAttacked || revertEffectNodeType == EffectRevertType.ALL)
                            {
                                Transform m_node = CutSceneUtility.getAttackedNode(m_animation_root.gameObject, _pos);
                                if (m_node)
                                {
                                    EditorEffectNode[] _list = m_node.GetComponentsInChildren<EditorEffectNode>(true);
                                    foreach (EditorEffectNode m_effect in _list)
                                    {
                                        if (m_effect)
                                        {
                                            _clip_info.Add(new RevertInfo(this, m_effect.gameObject, "SetActive", m_effect.gameObject.activeSelf));
                                        }
                                    }
                                }
                            }
                            _index++;
                        }
                    }
                    else
                    {
                        // The battle root branch picks fighters the same way as the activation
                        // step, then records every EditorEffectNode below each selected player
                        // root node.
                        foreach (CutSceneData.CutSceneCamp _camp in System.Enum.GetValues(typeof(CutSceneData.CutSceneCamp)))
                        {
                            foreach (CutSceneData.CampPosition _pos in System.Enum.GetValues(typeof(CutSceneData.CampPosition)))
                            {
                                bool isOk = false;
                                if (_camp == m_cutscene_data.Attack[0].camp)
                                {
                                    int _index = 0;
                                    bool isPosHave = false;
                                    foreach (CutSceneData.Camp m_attacker in m_cutscene_data.Attack)
                                    {
                                        if (m_attacker.pos == _pos)
                                        {
                                            isPosHave = true;
                                            break;
                                        }
                                        _index++;
                                    }
                                    if (isPosHave == true)
                                    {
                                        if (revertEffectNodeType == EffectRevertType.Attack || revertEffectNodeType == EffectRevertType.AttackAndAttacked || revertEffectNodeType == EffectRevertType.ALL)
                                        {
                                            isOk = true;
                                        }
                                    }
                                    else
                                    {
                                        if ((revertEffectNodeType == EffectRevertType.AttackOther || revertEffectNodeType == EffectRevertType.ALL))
                                        {
                                            isOk = true;
                                        }
                                    }
                                }
                                else
                                {
                                    int _index = 0;
                                    bool isPosHave = false;
                                    foreach (CutSceneData.Camp m_attacked in m_cutscene_data.Attacked)
                                    {
                                        if (m_attacked.pos == _pos)
                                        {
                                            isPosHave = true;
                                            break;
                                        }
                                        _index++;
                                    }
                                    if (isPosHave == true)
                                    {
                                        if ((int)revertEffectNodeType == (2 + _index) || revertEffectNodeType == EffectRevertType.Attacked || revertEffectNodeType == EffectRevertType.AttackAndAttacked || revertEffectNodeType == EffectRevertType.ALL)
                                        {
                                            isOk = true;
                                        }
                                    }
                                    else
                                    {
                                        if ((revertEffectNodeType == EffectRevertType.AttackedOther || revertEffectNodeType == EffectRevertType.ALL))
                                        {
                                            isOk = true;
                                        }
                                    }
                                }
                                if (isOk == true)
                                {
                                    // The same player root lookup as the activation step. A
                                    // missing node skips the whole effect search for that
                                    // position.
                                    Transform m_node = CutSceneUtility.getPlayerRootNode(m_battle_root.gameObject, _camp, _pos);
                                    if (m_node)
                                    {
                                        EditorEffectNode[] _list = m_node.GetComponentsInChildren<EditorEffectNode>(true);
                                        foreach (EditorEffectNode m_effect in _list)
                                        {
                                            if (m_effect)
                                            {
                                                _clip_info.Add(new RevertInfo(this, m_effect.gameObject, "SetActive", m_effect.gameObject.activeSelf));
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    // Global effects are separate from any fighter. They are recorded for the
                    // Global and ALL filters whichever root was found.
                    if (revertEffectNodeType == EffectRevertType.Global || revertEffectNodeType == EffectRevertType.ALL)
                    {
                        // getGlobalNode looks up the roots on its own, apart from the roots
                        // fetched at the top of this method.
                        Transform m_node = getGlobalNode();
                        if (m_node)
                        {
                            EditorEffectNode[] _list = m_node.GetComponentsInChildren<EditorEffectNode>(true);
                            foreach (EditorEffectNode m_effect in _list)
                            {
                                if (m_effect)
                                {
                                    _clip_info.Add(new RevertInfo(this, m_effect.gameObject, "SetActive", m_effect.gameObject.activeSelf));
                                }
                            }
                        }
                    }
                }

                // Attack root positions have no filter. When the flag is set and an animation root
                // exists, both roots are recorded.
                if (revertAttackNode == true)
                {
                    if (m_animation_root != null)
                    {
                        // Attack root positions are recorded only when an animation root exists,
                        // which matches the only case in which Trigger moves them.
                        Transform _node = CutSceneUtility.getAttackRootNode(m_animation_root.gameObject);
                        if (_node)
                        {
                            // The RevertInfo target here is the Transform itself, not its
                            // GameObject, because the member to restore is localPosition.
                            _clip_info.Add(new RevertInfo(this, _node, "localPosition", _node.localPosition));
                        }
                        // The attacked root is looked up and recorded on its own, so a missing
                        // attack root does not stop this record.
                        Transform m_attacked_node = CutSceneUtility.getAttackedRootNode(m_animation_root.gameObject);
                        if (m_attacked_node)
                        {
                            _clip_info.Add(new RevertInfo(this, m_attacked_node, "localPosition", m_attacked_node.localPosition));
                        }
                    }
                    else
                    {
                    }
                }

                // Editor nodes get four records each, so undo restores the full local transform as
                // well as the active flag.
                if (revertEditorNode == true)
                {
                    if (m_animation_root != null)
                    {
                        // _index is 0 here, so the first test passes for the Attack filter (value
                        // 0) and also for AttackAndAttacked and ALL.
                        int _index = 0;
                        if ((int)revertEditorNodeType == _index || revertEditorNodeType == RevertType.AttackAndAttacked || revertEditorNodeType == RevertType.ALL)
                        {
                            _index = 0;
                            foreach (CutSceneAnimationPlay.AttackPos _pos in System.Enum.GetValues(typeof(CutSceneAnimationPlay.AttackPos)))
                            {
                                Transform m_node = CutSceneUtility.getAttackNode(m_animation_root.gameObject, _pos);
                                if (m_node)
                                {
                                    // Every BaseEditorNode below the attacker node, inactive ones
                                    // included, is a candidate. revertEditorType then narrows the
                                    // set.
                                    BaseEditorNode[] _list = m_node.GetComponentsInChildren<BaseEditorNode>(true);
                                    foreach (BaseEditorNode m_effect in _list)
                                    {
                                        if (m_effect)
                                        {
                                            // Player and Effect exclude each other: Player drops
                                            // every EditorEffectNode and Effect keeps only those.
                                            // ALL takes neither branch and keeps both kinds.
                                            if (revertEditorType == RevertEditorType.Player)
                                            {
                                                if (m_effect is EditorEffectNode)
                                                {
                                                    continue;
                                                }
                                            }
                                            else if (revertEditorType == RevertEditorType.Effect)
                                            {
                                                if (m_effect is EditorEffectNode == false)
                                                {
                                                    continue;
                                                }
                                            }
                                            // Four records are made per editor node, because
                                            // Trigger resets position, rotation and scale and also
                                            // activates the node.
                                            _clip_info.Add(new RevertInfo(this, m_effect.transform, "localPosition", m_effect.transform.localPosition));
                                            _clip_info.Add(new RevertInfo(this, m_effect.transform, "localRotation", m_effect.transform.localRotation));
                                            _clip_info.Add(new RevertInfo(this, m_effect.transform, "localScale", m_effect.transform.localScale));
                                            _clip_info.Add(new RevertInfo(this, m_effect.gameObject, "SetActive", m_effect.gameObject.activeSelf));
                                        }
                                    }
                                }
                                _index++;
                            }
                        }
                        _index = 0;
                        // Target slots use the numbered check for each slot. The same node set and
                        // subclass filter are applied as on the attacker side.
                        foreach (CutSceneAnimationPlay.AttackedPos _pos in System.Enum.GetValues(typeof(CutSceneAnimationPlay.AttackedPos)))
                        {
                            if ((int)revertEditorNodeType == (2 + _index) || revertEditorNodeType == RevertType.Attacked || revertEditorNodeType == RevertType.AttackAndAttacked || revertEditorNodeType == RevertType.ALL)
                            {
                                Transform m_node = CutSceneUtility.getAttackedNode(m_animation_root.gameObject, _pos);
                                if (m_node)
                                {
                                    BaseEditorNode[] _list = m_node.GetComponentsInChildren<BaseEditorNode>(true);
                                    foreach (BaseEditorNode m_effect in _list)
                                    {
                                        if (m_effect)
                                        {
                                            if (revertEditorType == RevertEditorType.Player)
                                            {
                                                if (m_effect is EditorEffectNode)
                                                {
                                                    continue;
                                                }
                                            }
                                            else if (revertEditorType == RevertEditorType.Effect)
                                            {
                                                if (m_effect is EditorEffectNode == false)
                                                {
                                                    continue;
                                                }
                                            }
                                            _clip_info.Add(new RevertInfo(this, m_effect.transform, "localPosition", m_effect.transform.localPosition));
                                            _clip_info.Add(new RevertInfo(this, m_effect.transform, "localRotation", m_effect.transform.localRotation));
                                            _clip_info.Add(new RevertInfo(this, m_effect.transform, "localScale", m_effect.transform.localScale));
                                            _clip_info.Add(new RevertInfo(this, m_effect.gameObject, "SetActive", m_effect.gameObject.activeSelf));
                                        }
                                    }
                                }
                            }
                            _index++;
                        }
                    }
                    else
                    {
                        // The battle root branch picks fighters the same way as the activation
                        // step. Under each selected player root node it walks BaseEditorNode
                        // components with the same subclass filter.
                        foreach (CutSceneData.CutSceneCamp _camp in System.Enum.GetValues(typeof(CutSceneData.CutSceneCamp)))
                        {
                            foreach (CutSceneData.CampPosition _pos in System.Enum.GetValues(typeof(CutSceneData.CampPosition)))
                            {
                                bool isOk = false;
                                if (_camp == m_cutscene_data.Attack[0].camp)
                                {
                                    int _index = 0;
                                    bool isPosHave = false;
                                    foreach (CutSceneData.Camp m_attacker in m_cutscene_data.Attack)
                                    {
                                        if (m_attacker.pos == _pos)
                                        {
                                            isPosHave = true;
                                            break;
                                        }
                                        _index++;
                                    }
                                    if (isPosHave == true)
                                    {
                                        if (revertEditorNodeType == RevertType.Attack || revertEditorNodeType == RevertType.AttackAndAttacked || revertEditorNodeType == RevertType.ALL)
                                        {
                                            isOk = true;
                                        }
                                    }
                                    else
                                    {
                                        if ((revertEditorNodeType == RevertType.AttackOther || revertEditorNodeType == RevertType.ALL))
                                        {
                                            isOk = true;
                                        }
                                    }
                                }
                                else
                                {
                                    int _index = 0;
                                    bool isPosHave = false;
                                    foreach (CutSceneData.Camp m_attacked in m_cutscene_data.Attacked)
                                    {
                                        if (m_attacked.pos == _pos)
                                        {
                                            isPosHave = true;
                                            break;
                                        }
                                        _index++;
                                    }
                                    if (isPosHave == true)
                                    {
                                        if ((int)revertEditorNodeType == (2 + _index) || revertEditorNodeType == RevertType.Attacked || revertEditorNodeType == RevertType.AttackAndAttacked || revertEditorNodeType == RevertType.ALL)
                                        {
                                            isOk = true;
                                        }
                                    }
                                    else
                                    {
                                        if ((revertEditorNodeType == RevertType.AttackedOther || revertEditorNodeType == RevertType.ALL))
                                        {
                                            isOk = true;
                                        }
                                    }
                                }
                                if (isOk == true)
                                {
                                    Transform m_node = CutSceneUtility.getPlayerRootNode(m_battle_root.gameObject, _camp, _pos);
                                    if (m_node)
                                    {
                                        // Inactive editor nodes are included, so their position,
                                        // rotation, scale and flag are all recorded before Trigger
                                        // activates them.
                                        BaseEditorNode[] _list = m_node.GetComponentsInChildren<BaseEditorNode>(true);
                                        foreach (BaseEditorNode m_effect in _list)
                                        {
                                            if (m_effect)
                                            {
                                                if (revertEditorType == RevertEditorType.Player)
                                                {
                                                    if (m_effect is EditorEffectNode)
                                                    {
                                                        continue;
                                                    }
                                                }
                                                else if (revertEditorType == RevertEditorType.Effect)
                                                {
                                                    if (m_effect is EditorEffectNode == false)
                                                    {
                                                        continue;
                                                    }
                                                }
                                                _clip_info.Add(new RevertInfo(this, m_effect.transform, "localPosition", m_effect.transform.localPosition));
                                                _clip_info.Add(new RevertInfo(this, m_effect.transform, "localRotation", m_effect.transform.localRotation));
                                                _clip_info.Add(new RevertInfo(this, m_effect.transform, "localScale", m_effect.transform.localScale));
                                                _clip_info.Add(new RevertInfo(this, m_effect.gameObject, "SetActive", m_effect.gameObject.activeSelf));
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }

                // Animation records hold the trigger name that is running now, so undo can start
                // that animation again through SetAnimationImm.
                if (revertAction == true)
                {
                    if (m_animation_root != null)
                    {
                        int _index = 0;
                        // The attacker test does not depend on the slot, so the loop records
                        // either every attacker that has an AnimationControll or none.
                        foreach (CutSceneAnimationPlay.AttackPos _pos in System.Enum.GetValues(typeof(CutSceneAnimationPlay.AttackPos)))
                        {
                            if ((revertActionType == RevertType.Attack) || (revertActionType == RevertType.AttackAndAttacked) || (revertActionType == RevertType.ALL))
                            {
                                // getAttackPlayerNode is used here instead of getAttackNode, and
                                // the model is then looked up by the child name in
                                // CutSceneUtility.PlayerSpineObjModelName.
                                Transform m_player = CutSceneUtility.getAttackPlayerNode(m_animation_root.gameObject, _pos);
                                if (m_player)
                                {
                                    // Transform.Find searches only direct children unless the name
                                    // holds a path, so the model must sit directly under the
                                    // player node or at that path.
                                    Transform m_player_spine = m_player.Find(CutSceneUtility.PlayerSpineObjModelName);
                                    if (m_player_spine != null)
                                    {
                                        // Fighters with no AnimationControll on that child are
                                        // skipped and get no record.
                                        AnimationControll _anim = m_player_spine.GetComponent<AnimationControll>();
                                        if (_anim)
                                        {
                                            // Records the current trigger name, so that undo can
                                            // replay the animation that was running through
                                            // SetAnimationImm.
                                            _clip_info.Add(new RevertInfo(this, _anim, "SetAnimationImm", _anim.GetCurrentTriggerName()));
                                        }
                                    }
                                }
                            }
                            _index++;
                        }
                        _index = 0;
                        foreach (CutSceneAnimationPlay.AttackedPos _pos in System.Enum.GetValues(typeof(CutSceneAnimationPlay.AttackedPos)))
                        {
                            // Same per-slot rule for targets. Attacked1 (value 2) records only the
                            // fighter in the first AttackedPos slot.
                            if ((int)revertActionType == (2 + _index) || revertActionType == RevertType.Attacked || revertActionType == RevertType.AttackAndAttacked || revertActionType == RevertType.ALL)
                            {
                                Transform m_player = CutSceneUtility.getAttackedPlayerNode(m_animation_root.gameObject, _pos);
                                if (m_player)
                                {
                                    Transform m_player_spine = m_player.Find(CutSceneUtility.PlayerSpineObjModelName);
                                    if (m_player_spine != null)
                                    {
                                        AnimationControll _anim = m_player_spine.GetComponent<AnimationControll>();
                                        if (_anim)
                                        {
                                            _clip_info.Add(new RevertInfo(this, _anim, "SetAnimationImm", _anim.GetCurrentTriggerName()));
                                        }
                                    }
                                }
                            }
                            _index++;
                        }
                    }
                    else
                    {
                        foreach (CutSceneData.CutSceneCamp _camp in System.Enum.GetValues(typeof(CutSceneData.CutSceneCamp)))
                        {
                            foreach (CutSceneData.CampPosition _pos in System.Enum.GetValues(typeof(CutSceneData.CampPosition)))
                            {
                                bool isOk = false;
                                // In the action filter, positions missing from the Attack and
                                // Attacked lists are never selected, even with ALL. The empty else
                                // branches leave isOk false.
                                if (_camp == m_cutscene_data.Attack[0].camp)
                                {
                                    // Only positions listed in Attack or Attacked can pass in this
                                    // step, whatever the filter is.
                                    int _index = 0;
                                    bool isPosHave = false;
                                    foreach (CutSceneData.Camp m_attacker in m_cutscene_data.Attack)
                                    {
                                        if (m_attacker.pos == _pos)
                                        {
                                            isPosHave = true;
                                            break;
                                        }
                                        _index++;
                                    }
                                    if (isPosHave == true)
                                    {
                                        if (revertActionType == RevertType.Attack || revertActionType == RevertType.AttackAndAttacked || revertActionType == RevertType.ALL)
                                        {
                                            isOk = true;
                                        }
                                    }
                                    else
                                    {
                                    }
                                }
                                else
                                {
                                    int _index = 0;
                                    bool isPosHave = false;
                                    foreach (CutSceneData.Camp m_attacked in m_cutscene_data.Attacked)
                                    {
                                        if (m_attacked.pos == _pos)
                                        {
                                            isPosHave = true;
                                            break;
                                        }
                                        _index++;
                                    }
                                    if (isPosHave == true)
                                    {
                                        if ((int)revertActionType == (2 + _index) || revertActionType == RevertType.Attacked || revertActionType == RevertType.AttackAndAttacked || revertActionType == RevertType.ALL)
                                        {
                                            isOk = true;
                                        }
                                    }
                                    else
                                    {
                                    }
                                }
                                if (isOk == true)
                                {
                                    // Both fields are set before the struct is passed on, which
                                    // meets C#'s definite assignment rule for a struct local.
                                    CutSceneData.Camp _attack_data;
                                    _attack_data.camp = _camp;
                                    _attack_data.pos = _pos;
                                    // getPlayer takes the camp and position pair as a single Camp
                                    // value, instead of the separate arguments that
                                    // getPlayerRootNode uses.
                                    Transform m_player = CutSceneUtility.getPlayer(m_battle_root.gameObject, _attack_data);
                                    if (m_player)
                                    {
                                        Transform m_player_spine = m_player.Find(CutSceneUtility.PlayerSpineObjModelName);
                                        if (m_player_spine)
                                        {
                                            AnimationControll _anim = m_player_spine.GetComponent<AnimationControll>();
                                            if (_anim)
                                            {
                                                _clip_info.Add(new RevertInfo(this, _anim, "SetAnimationImm", _anim.GetCurrentTriggerName()));
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }

                // The camera and scenery records do not depend on any fighter filter. They are
                // made whenever revertBuild is set and a root and data exist.
                if (revertBuild == true)
                {
                    // Records the whole local position of every follow camera in the scene, even
                    // though Trigger changes only x.
                    SceneFollowCamera[] _scene_follow_cameras = GameObject.FindObjectsOfType<SceneFollowCamera>();
                    // Unity's FindObjectsOfType without the inactive flag skips disabled objects.
                    // Cameras on inactive objects are therefore not recorded, and Trigger's same
                    // search does not move them.
                    foreach (SceneFollowCamera _camera in _scene_follow_cameras)
                    {
                        Transform _node = _camera.transform;
                        // The whole localPosition is recorded, so undo restores x together with
                        // the unchanged y and z.
                        _clip_info.Add(new RevertInfo(this, _node, "localPosition", _node.localPosition));
                    }

                    // Records the scenery node's active flag, because Trigger forces it on.
                    Transform m_build = getScerne();
                    // getScerne tries the animation root before the battle root. A scene with
                    // neither Build child gives no scenery record.
                    if (m_build)
                    {
                        _clip_info.Add(new RevertInfo(this, m_build.gameObject, "SetActive", m_build.gameObject.activeSelf));
                    }
                }
            }
        }
        // Returns what was gathered. When nothing matched, the result is an empty array, not null.
        return _clip_info.ToArray();
    }

		/// <summary>
		/// The body is empty, so reversing this event, or stopping the timeline, changes nothing
		/// through this override.
		/// </summary>
		public override void Reverse ()
    {
		}

		/// <summary>
		/// Applies the neutral state in a fixed order: delete the animation root if asked, activate
		/// nodes, restore visibility, hide effects, re-center the attack roots, reset editor nodes,
		/// return animations to idle, then restore cameras and scenery. Nothing happens unless a
		/// root and cutscene data are present.
		/// </summary>
		public override void Trigger ()
		{
				// Unlike CacheState, Trigger fetches the animation root even when deleteAnimation
				// is set, because the delete below needs the object.
				CutSceneData m_cutscene_data = CutSceneUtility.GetCutSceneData(true);
				BattleRoot m_battle_root = CutSceneUtility.GetBattleRoot();
				AnimationRoot m_animation_root = CutSceneUtility.GetAnimationRoot();
				// Either root, together with cutscene data, is enough. Without them Trigger
				// changes nothing and leaves every list as it was.
				if (m_battle_root != null || m_animation_root != null) {
						if (m_cutscene_data) {
								// Only this list is cleared before the optional delete. The other
								// lists are cleared at the start of their own steps, even when
								// that step's flag is off.
								revertNodeActiveList.Clear ();

                        if (deleteAnimation&&m_animation_root!=null)
                        {
                            // After DestroyImmediate, Unity's overloaded null check reports
                            // m_animation_root as null. Every later "!= null" test in this method
                            // then takes the battle root branch.
                            UnityEngine.Object.DestroyImmediate(m_animation_root.gameObject);
                        }
										
										// Activation is the first fighter step, so the later steps
										// act on nodes that have already been switched on.
										if (revertNodeActive == true) {
										if (m_animation_root != null) {
												int _index = 0;
												foreach (CutSceneAnimationPlay.AttackPos _pos in System.Enum.GetValues(typeof(CutSceneAnimationPlay.AttackPos))) {
														// This test does not depend on the slot, so either
														// every attacker slot is checked or none is.
														if ((revertNodeActiveType == RevertType.Attack) || (revertNodeActiveType == RevertType.AttackAndAttacked) || (revertNodeActiveType == RevertType.ALL)) {
																Transform m_atack_node = CutSceneUtility.getAttackNode (m_animation_root.gameObject, _pos);
																// On this path, only nodes that were inactive are
																// recorded and switched on. Nodes that are already
																// active are left out of revertNodeActiveList.
																if (m_atack_node && m_atack_node.gameObject.activeSelf == false) {
																		// The stored flag is false on this path, because
																		// only inactive nodes reach here. The entry keeps
																		// the same shape as the battle root entries.
																		revertNodeActiveData _clip_data;
																		_clip_data = new revertNodeActiveData ();
																		_clip_data.trans = m_atack_node.transform;
																		_clip_data.revertActive = m_atack_node.gameObject.activeSelf;
																		revertNodeActiveList.Add (_clip_data);
																		m_atack_node.gameObject.SetActive (true);
																}
														}
														_index++;
												}
												_index = 0;
												foreach (CutSceneAnimationPlay.AttackedPos _pos in System.Enum.GetValues(typeof(CutSceneAnimationPlay.AttackedPos))) {
														// Example: with the filter Attacked1 (value 2), only
														// the first AttackedPos slot (_index 0) is
														// activated. The remaining slots still advance
														// _index.
														if (((int)revertNodeActiveType == (2 + _index)) || (revertNodeActiveType == RevertType.Attacked) || (revertNodeActiveType == RevertType.AttackAndAttacked) || (revertNodeActiveType == RevertType.ALL)) {
																Transform m_attacked_node = CutSceneUtility.getAttackedNode (m_animation_root.gameObject, _pos);
																if (m_attacked_node && m_attacked_node.gameObject.activeSelf == false) {
																		revertNodeActiveData _clip_data;
																		_clip_data = new revertNodeActiveData ();
																		_clip_data.trans = m_attacked_node.transform;
																		_clip_data.revertActive = m_attacked_node.gameObject.activeSelf;
																		revertNodeActiveList.Add (_clip_data);
																		m_attacked_node.gameObject.SetActive (true);
																}
														}
														_index++;
												}
										} else {
												// The battle root branch uses the same selection as
												// CacheState's, so the records made there match the
												// nodes changed here.
												foreach (CutSceneData.CutSceneCamp _camp in System.Enum.GetValues(typeof(CutSceneData.CutSceneCamp))) {
														foreach (CutSceneData.CampPosition _pos in System.Enum.GetValues(typeof(CutSceneData.CampPosition))) {
																bool isOk = false;
																// Attack[0] is read for each camp and position pair,
																// and its camp decides which camp counts as
																// attacking.
																if (_camp == m_cutscene_data.Attack [0].camp) {
																		int _index = 0;
																		bool isPosHave = false;
																		foreach (CutSceneData.Camp m_attacker in m_cutscene_data.Attack) {
																				if (m_attacker.pos == _pos) {
																						isPosHave = true;
																						break;
																				}
																				_index++;
																		}
																		if (isPosHave == true) {
																				if (revertNodeActiveType == RevertType.Attack || revertNodeActiveType == RevertType.AttackAndAttacked || revertNodeActiveType == RevertType.ALL) {
																						isOk = true;
																				}
																		} else {
																				if ((revertNodeActiveType == RevertType.AttackOther || revertNodeActiveType == RevertType.ALL)) {	
																						isOk = true;
																				}
																		}
																} else {
																		int _index = 0;
																		bool isPosHave = false;
																		foreach (CutSceneData.Camp m_attacked in m_cutscene_data.Attacked) {
																				if (m_attacked.pos == _pos) {
																						isPosHave = true;
																						break;
																				}
																				_index++;
																		}
																		if (isPosHave == true) {
																				// A listed target is matched by its place in
																				// Attacked, so Attacked2 activates the fighter of
																				// the second entry, whatever CampPosition it holds.
																				if ((int)revertNodeActiveType == (2 + _index) || revertNodeActiveType == RevertType.Attacked || revertNodeActiveType == RevertType.AttackAndAttacked || revertNodeActiveType == RevertType.ALL) {
																						isOk = true;
																				}
																		} else {
																				if ((revertNodeActiveType == RevertType.AttackedOther || revertNodeActiveType == RevertType.ALL)) {	
																						isOk = true;
																				}
																		}
																}
																if (isOk == true) {
																		// The battle root path records and activates every
																		// selected node, whether or not it was already
																		// active.
																		Transform m_node = CutSceneUtility.getPlayerRootNode (m_battle_root.gameObject, _camp, _pos);
																		// A pair with no player root node is skipped, and no
																		// entry is added.
																		if (m_node) {
																				revertNodeActiveData _clip_data;
																				_clip_data = new revertNodeActiveData ();
																				_clip_data.trans = m_node;
																				_clip_data.revertActive = m_node.gameObject.activeSelf;
																				revertNodeActiveList.Add (_clip_data);	
																				m_node.gameObject.SetActive (true);
																		}
																		
																}
														}
												}
										}
								}
								// Cleared on every fire, so TransitionData left from an earlier
								// Trigger is never applied again.
								revertNodeVisibleList.Clear ();
								if (revertNodeVisible == true) {
										if (m_animation_root != null) {
												foreach (CutSceneData.CutSceneCamp _camp in System.Enum.GetValues(typeof(CutSceneData.CutSceneCamp))) {
														foreach (CutSceneData.CampPosition _pos in System.Enum.GetValues(typeof(CutSceneData.CampPosition))) {
																// Selected fighters are brought to full opacity, so
																// a faded fighter is shown at alpha 1.
																float fAlpha = 1f;
																Transform m_node = null;
																if (_camp == m_cutscene_data.Attack [0].camp) {
																		bool isPosHave = false;
																		int _index = 0;
																		foreach (CutSceneData.Camp m_attacker in m_cutscene_data.Attack) {
																				if (m_attacker.pos == _pos) {
																						isPosHave = true;
																						break;
																				}
																				_index++;
																		}
																		if (isPosHave == true) {
																				// Example: the filter is Attacked (value 8) and this
																				// is an attacker position. 8 is not Attack,
																				// AttackAndAttacked or ALL, so the loop moves on and
																				// that attacker keeps its current alpha.
																				if (revertNodeVisibleType != RevertType.Attack && revertNodeVisibleType != RevertType.AttackAndAttacked && revertNodeVisibleType != RevertType.ALL) {
																						continue;
																				}
																		} else {
																				continue;
																		}
																		// The slot is cast from the list index. The second
																		// entry of Attack (_index 1) uses the second
																		// AttackPos slot, whatever CampPosition that entry
																		// holds.
																		m_node = CutSceneUtility.getAttackNode (m_animation_root.gameObject, (CutSceneAnimationPlay.AttackPos)_index);
																} else {
																		bool isPosHave = false;
																		int _index = 0;
																		foreach (CutSceneData.Camp m_attacked in m_cutscene_data.Attacked) {
																				if (m_attacked.pos == _pos) {
																						isPosHave = true;
																						break;
																				}
																				_index++;
																		}
																		if (isPosHave == true) {
																				// Same inverted target check as in CacheState. Both
																				// must accept the same filter values, or the undo
																				// records will cover different nodes from the ones
																				// faded here.
																				if ((int)revertNodeVisibleType != (2 + _index) && revertNodeVisibleType != RevertType.Attacked && revertNodeVisibleType != RevertType.AttackAndAttacked && revertNodeVisibleType != RevertType.ALL) {
																						continue;
																				}
																		} else {
																				continue;
																		}
																		// The target slot comes from the position's place in
																		// Attacked, cast to AttackedPos, the same way
																		// CacheState records it.
																		m_node = CutSceneUtility.getAttackedNode (m_animation_root.gameObject, (CutSceneAnimationPlay.AttackedPos)_index);
																}

																// Fills revertNodeVisibleList with each node's fade
																// data toward fAlpha. The alpha is applied after
																// both branches have finished.
																TransitionUtil.GetTransitionData (ref revertNodeVisibleList, m_node, fAlpha);
																
														}
												}
										} else {
												// The battle root branch allows AttackOther and
												// AttackedOther for positions missing from the
												// lists, unlike the animation root branch above.
												foreach (CutSceneData.CutSceneCamp _camp in System.Enum.GetValues(typeof(CutSceneData.CutSceneCamp))) {
														foreach (CutSceneData.CampPosition _pos in System.Enum.GetValues(typeof(CutSceneData.CampPosition))) {
																bool isOk = false;
																if (_camp == m_cutscene_data.Attack [0].camp) {
																		int _index = 0;
																		bool isPosHave = false;
																		foreach (CutSceneData.Camp m_attacker in m_cutscene_data.Attack) {
																				if (m_attacker.pos == _pos) {
																						isPosHave = true;
																						break;
																				}
																				_index++;
																		}
																		if (isPosHave == true) {
																				if (revertNodeVisibleType == RevertType.Attack || revertNodeVisibleType == RevertType.AttackAndAttacked || revertNodeVisibleType == RevertType.ALL) {
																						isOk = true;
																				}
																		} else {
																				if ((revertNodeVisibleType == RevertType.AttackOther || revertNodeVisibleType == RevertType.ALL)) {	
																						isOk = true;
																				}
																		}
																} else {
																		int _index = 0;
																		bool isPosHave = false;
																		foreach (CutSceneData.Camp m_attacked in m_cutscene_data.Attacked) {
																				if (m_attacked.pos == _pos) {
																						isPosHave = true;
																						break;
																				}
																				_index++;
																		}
																		if (isPosHave == true) {
																				if ((int)revertNodeVisibleType == (2 + _index) || revertNodeVisibleType == RevertType.Attacked || revertNodeVisibleType == RevertType.AttackAndAttacked || revertNodeVisibleType == RevertType.ALL) {
																						isOk = true;
																				}
																		} else {
																				if ((revertNodeVisibleType == RevertType.AttackedOther || revertNodeVisibleType == RevertType.ALL)) {	
																						isOk = true;
																				}
																		}
																}
																if (isOk == true) {
																		Transform m_node = CutSceneUtility.getPlayerRootNode (m_battle_root.gameObject, _camp, _pos);
																		// The target alpha is the literal 1 here, while the
																		// other branch passes its local, and both ask for
																		// full opacity.
																		TransitionUtil.GetTransitionData (ref revertNodeVisibleList, m_node, 1);
																}
														}
												}
										}
										
										// Applies the target alpha at once, with no tween. The
										// whole change happens on the frame the event fires.
										foreach (TransitionData _clip_data in revertNodeVisibleList) {
												// Runs only inside the opacity step, after both
												// branches have filled the list, so every selected
												// node changes in the same pass.
												_clip_data.setAplha (_clip_data.toAlpha);		
										}
								}
								revertEffectNodeList.Clear ();
								// Effects are hidden, not destroyed, so the SetActive records from
								// CacheState are enough to bring them back.
								if (revertEffectNode == true) {
										if (m_animation_root != null) {
												int _index = 0;
												// Entered only for Attack (value 0),
												// AttackAndAttacked or ALL. On this path AttackOther
												// hides no attacker effects.
												if ((int)revertEffectNodeType == _index || revertEffectNodeType == EffectRevertType.AttackAndAttacked || revertEffectNodeType == EffectRevertType.ALL) {
														_index = 0;
														foreach (CutSceneAnimationPlay.AttackPos _pos in System.Enum.GetValues(typeof(CutSceneAnimationPlay.AttackPos))) {
																Transform m_node = CutSceneUtility.getAttackNode (m_animation_root.gameObject, _pos);
																if (m_node) {
																		// Effects that are already inactive are recorded and
																		// set inactive again, which leaves them as they
																		// were.
																		EditorEffectNode[] _list = m_node.GetComponentsInChildren<EditorEffectNode> (true);
																		foreach (EditorEffectNode m_effect in _list) {
																				if (m_effect) {
																						revertEffectNodeData _clip_data;
																						_clip_data = new revertEffectNodeData ();
																						_clip_data.trans = m_effect.transform;
																						_clip_data.revertActive = m_effect.gameObject.activeSelf;
																						revertEffectNodeList.Add (_clip_data);
																						// The previous active state is stored first, then
																						// the effect is hidden, so the list always holds the
																						// state from before Trigger.
																						m_effect.gameObject.SetActive (false);
																				}
																		}
																}
																_index++;
														}
												}
												_index = 0;
												foreach (CutSceneAnimationPlay.AttackedPos _pos in System.Enum.GetValues(typeof(CutSceneAnimationPlay.AttackedPos))) {
														// Example: the filter Attacked4 (value 5) hides
														// effects only under the fourth AttackedPos slot, at
														// _index 3.
														if ((int)revertEffectNodeType == (2 + _index) || revertEffectNodeType == EffectRevertType.Attacked || revertEffectNodeType == EffectRevertType.AttackAndAttacked || revertEffectNodeType == EffectRevertType.ALL) {
																Transform m_node = CutSceneUtility.getAttackedNode (m_animation_root.gameObject, _pos);
																if (m_node) {
																		EditorEffectNode[] _list = m_node.GetComponentsInChildren<EditorEffectNode> (true);
																		foreach (EditorEffectNode m_effect in _list) {
																				if (m_effect) {
																						revertEffectNodeData _clip_data;
																						_clip_data = new revertEffectNodeData ();
																						_clip_data.trans = m_effect.transform;
																						_clip_data.revertActive = m_effect.gameObject.activeSelf;
																						revertEffectNodeList.Add (_clip_data);
																						m_effect.gameObject.SetActive (false);
																				}
																		}
																}
														}
														_index++;
												}
										} else {
												// The battle root branch selects fighters the same
												// way as the activation step, then hides every
												// EditorEffectNode under each selected player root
												// node.
												foreach (CutSceneData.CutSceneCamp _camp in System.Enum.GetValues(typeof(CutSceneData.CutSceneCamp))) {
														foreach (CutSceneData.CampPosition _pos in System.Enum.GetValues(typeof(CutSceneData.CampPosition))) {
																bool isOk = false;
																if (_camp == m_cutscene_data.Attack [0].camp) {
																		int _index = 0;
																		bool isPosHave = false;
																		foreach (CutSceneData.Camp m_attacker in m_cutscene_data.Attack) {
																				if (m_attacker.pos == _pos) {
																						isPosHave = true;
																						break;
																				}
																				_index++;
																		}
																		if (isPosHave == true) {
																				if (revertEffectNodeType == EffectRevertType.Attack || revertEffectNodeType == EffectRevertType.AttackAndAttacked || revertEffectNodeType == EffectRevertType.ALL) {
																						isOk = true;
																				}
																		} else {
																				if ((revertEffectNodeType == EffectRevertType.AttackOther || revertEffectNodeType == EffectRevertType.ALL)) {	
																						isOk = true;
																				}
																		}
																} else {
																		int _index = 0;
																		bool isPosHave = false;
																		foreach (CutSceneData.Camp m_attacked in m_cutscene_data.Attacked) {
																				if (m_attacked.pos == _pos) {
																						isPosHave = true;
																						break;
																				}
																				_index++;
																		}
																		if (isPosHave == true) {
																				if ((int)revertEffectNodeType == (2 + _index) || revertEffectNodeType == EffectRevertType.Attacked || revertEffectNodeType == EffectRevertType.AttackAndAttacked || revertEffectNodeType == EffectRevertType.ALL) {
																						isOk = true;
																				}
																		} else {
																				if ((revertEffectNodeType == EffectRevertType.AttackedOther || revertEffectNodeType == EffectRevertType.ALL)) {	
																						isOk = true;
																				}
																		}
																}
																if (isOk == true) {
																		// A selected pair whose player root node is missing
																		// is skipped, and no entries are added for it.
																		Transform m_node = CutSceneUtility.getPlayerRootNode (m_battle_root.gameObject, _camp, _pos);
																		if (m_node) {
																				EditorEffectNode[] _list = m_node.GetComponentsInChildren<EditorEffectNode> (true);
																				foreach (EditorEffectNode m_effect in _list) {
																						if (m_effect) {
																								revertEffectNodeData _clip_data;
																								_clip_data = new revertEffectNodeData ();
																								_clip_data.trans = m_effect.transform;
																								_clip_data.revertActive = m_effect.gameObject.activeSelf;
																								revertEffectNodeList.Add (_clip_data);	
																								m_effect.gameObject.SetActive (false);
																						}
																				}
																		}
																}
														}
												}
										}

										//　グローバルエフェクトを削除
										if (revertEffectNodeType == EffectRevertType.Global || revertEffectNodeType == EffectRevertType.ALL) {
												// Global effects are hidden without being added to
												// revertEffectNodeList. Only the undo records from
												// CacheState cover them.
												Transform m_node = getGlobalNode();
												// Every EditorEffectNode found from the global node
												// downwards, inactive ones included, is set
												// inactive.
												if (m_node) {
														EditorEffectNode[] _list = m_node.GetComponentsInChildren<EditorEffectNode> (true);
														foreach (EditorEffectNode m_effect in _list) {
																if (m_effect) {
																		m_effect.gameObject.SetActive (false);										
																}
														}
												}
										}
								}
								// The attack root step records nothing in its list and writes zero
								// straight to both roots.
								revertAttackNodeList.Clear ();
								// Both attack roots are moved back to their parent's origin. This
								// step runs only when an animation root is still present.
								if (revertAttackNode == true && m_animation_root != null) {
										// Both roots are read from the animation root, and this
										// step has no battle root version.
										Transform _node = CutSceneUtility.getAttackRootNode (m_animation_root.gameObject);
										// Example: an attack root at local (3, 0, -2) ends at (0,
										// 0, 0), on its parent's pivot.
										_node.localPosition = Vector3.zero;
										Transform m_attacked_node = CutSceneUtility.getAttackedRootNode (m_animation_root.gameObject);
										m_attacked_node.localPosition = Vector3.zero;
								} else {
								}
								// Cleared before the flag test, so turning revertEditorNode off
								// also empties the snapshot from the previous fire.
								revertEditorNodeList.Clear ();
								if (revertEditorNode == true) {
										if (m_animation_root != null) {
												int _index = 0;
												// _index is 0 here, so the attacker loop runs for
												// Attack (value 0), AttackAndAttacked or ALL, and
												// AttackOther selects nothing.
												if ((int)revertEditorNodeType == _index || revertEditorNodeType == RevertType.AttackAndAttacked || revertEditorNodeType == RevertType.ALL) {
														_index = 0;
														foreach (CutSceneAnimationPlay.AttackPos _pos in System.Enum.GetValues(typeof(CutSceneAnimationPlay.AttackPos))) {
																Transform m_node = CutSceneUtility.getAttackNode (m_animation_root.gameObject, _pos);
																if (m_node) {
																		// Inactive editor nodes are included. They are
																		// activated below along with the rest.
																		BaseEditorNode[] _list = m_node.GetComponentsInChildren<BaseEditorNode> (true);
																		foreach (BaseEditorNode m_effect in _list) {
																				if (m_effect) {
																						if (revertEditorType == RevertEditorType.Player) {
																								if (m_effect is EditorEffectNode) {
																										continue;
																								}
																						} else if (revertEditorType == RevertEditorType.Effect) {
																								if (m_effect is EditorEffectNode == false) {
																										continue;
																								}
																						}
																						revertEditorNodeData _clip_data;
																						_clip_data = new revertEditorNodeData ();
																						_clip_data.trans = m_effect.transform;
																						// Vector3 and Quaternion are value types, so these
																						// snapshots keep the old values when the transform
																						// is reset below.
																						_clip_data.revertPosition = new Vector3 (m_effect.transform.localPosition.x, m_effect.transform.localPosition.y, m_effect.transform.localPosition.z);
																						_clip_data.revertRotation = new Quaternion (m_effect.transform.localRotation.x, m_effect.transform.localRotation.y, m_effect.transform.localRotation.z, m_effect.transform.localRotation.w);
																						_clip_data.revertScale = new Vector3 (m_effect.transform.localScale.x, m_effect.transform.localScale.y, m_effect.transform.localScale.z);
																						revertEditorNodeList.Add (_clip_data);

																						// The node goes back to identity local transform:
																						// position (0,0,0), no rotation, scale (1,1,1). It
																						// is also activated, so nodes an editor had moved or
																						// hidden start from a known pose.
																						m_effect.transform.localPosition = Vector3.zero;
																						// Quaternion.identity means no rotation, and
																						// Vector3.one is unit scale. A node's own rotation
																						// and scale are cleared, but its parents' are kept.
																						m_effect.transform.localRotation = Quaternion.identity;
																						m_effect.transform.localScale = Vector3.one;
																						m_effect.gameObject.SetActive (true);
																				}
																		}
																}
																_index++;
														}
												}
												_index = 0;
												foreach (CutSceneAnimationPlay.AttackedPos _pos in System.Enum.GetValues(typeof(CutSceneAnimationPlay.AttackedPos))) {
														// Target slots use the numbered check for each slot.
														// The subclass filter and the reset are the same as
														// on the attacker side.
														if ((int)revertEditorNodeType == (2 + _index) || revertEditorNodeType == RevertType.Attacked || revertEditorNodeType == RevertType.AttackAndAttacked || revertEditorNodeType == RevertType.ALL) {
																Transform m_node = CutSceneUtility.getAttackedNode (m_animation_root.gameObject, _pos);
																if (m_node) {
																		BaseEditorNode[] _list = m_node.GetComponentsInChildren<BaseEditorNode> (true);
																		foreach (BaseEditorNode m_effect in _list) {
																				if (m_effect) {
																						if (revertEditorType == RevertEditorType.Player) {
																								if (m_effect is EditorEffectNode) {
																										continue;
																								}
																						} else if (revertEditorType == RevertEditorType.Effect) {
																								if (m_effect is EditorEffectNode == false) {
																										continue;
																								}
																						}
																						revertEditorNodeData _clip_data;
																						_clip_data = new revertEditorNodeData ();
																						_clip_data.trans = m_effect.transform;
																						_clip_data.revertPosition = new Vector3 (m_effect.transform.localPosition.x, m_effect.transform.localPosition.y, m_effect.transform.localPosition.z);
																						_clip_data.revertRotation = new Quaternion (m_effect.transform.localRotation.x, m_effect.transform.localRotation.y, m_effect.transform.localRotation.z, m_effect.transform.localRotation.w);
																						_clip_data.revertScale = new Vector3 (m_effect.transform.localScale.x, m_effect.transform.localScale.y, m_effect.transform.localScale.z);
																						revertEditorNodeList.Add (_clip_data);

																						m_effect.transform.localPosition = Vector3.zero;
																						m_effect.transform.localRotation = Quaternion.identity;
																						m_effect.transform.localScale = Vector3.one;
																						m_effect.gameObject.SetActive (true);
																				}
																		}
																}
														}
														_index++;
												}
										} else {
												// The battle root branch selects fighters as in the
												// activation step, then resets each matching
												// BaseEditorNode under the player root node.
												foreach (CutSceneData.CutSceneCamp _camp in System.Enum.GetValues(typeof(CutSceneData.CutSceneCamp))) {
														foreach (CutSceneData.CampPosition _pos in System.Enum.GetValues(typeof(CutSceneData.CampPosition))) {
																bool isOk = false;
																if (_camp == m_cutscene_data.Attack [0].camp) {
																		int _index = 0;
																		bool isPosHave = false;
																		foreach (CutSceneData.Camp m_attacker in m_cutscene_data.Attack) {
																				if (m_attacker.pos == _pos) {
																						isPosHave = true;
																						break;
																				}
																				_index++;
																		}
																		if (isPosHave == true) {
																				if (revertEditorNodeType == RevertType.Attack || revertEditorNodeType == RevertType.AttackAndAttacked || revertEditorNodeType == RevertType.ALL) {
																						isOk = true;
																				}
																		} else {
																				if ((revertEditorNodeType == RevertType.AttackOther || revertEditorNodeType == RevertType.ALL)) {	
																						isOk = true;
																				}
																		}
																} else {
																		int _index = 0;
																		bool isPosHave = false;
																		foreach (CutSceneData.Camp m_attacked in m_cutscene_data.Attacked) {
																				if (m_attacked.pos == _pos) {
																						isPosHave = true;
																						break;
																				}
																				_index++;
																		}
																		if (isPosHave == true) {
																				if ((int)revertEditorNodeType == (2 + _index) || revertEditorNodeType == RevertType.Attacked || revertEditorNodeType == RevertType.AttackAndAttacked || revertEditorNodeType == RevertType.ALL) {
																						isOk = true;
																				}
																		} else {
																				if ((revertEditorNodeType == RevertType.AttackedOther || revertEditorNodeType == RevertType.ALL)) {	
																						isOk = true;
																				}
																		}
																}
																if (isOk == true) {
																		Transform m_node = CutSceneUtility.getPlayerRootNode (m_battle_root.gameObject, _camp, _pos);
																		if (m_node) {
																				BaseEditorNode[] _list = m_node.GetComponentsInChildren<BaseEditorNode> (true);
																				foreach (BaseEditorNode m_effect in _list) {
																						if (m_effect) {
																								if (revertEditorType == RevertEditorType.Player) {
																										if (m_effect is EditorEffectNode) {
																												continue;
																										}
																								} else if (revertEditorType == RevertEditorType.Effect) {
																										if (m_effect is EditorEffectNode == false) {
																												continue;
																										}
																								}
																								revertEditorNodeData _clip_data;
																								_clip_data = new revertEditorNodeData ();
																								_clip_data.trans = m_effect.transform;
																								_clip_data.revertPosition = new Vector3 (m_effect.transform.localPosition.x, m_effect.transform.localPosition.y, m_effect.transform.localPosition.z);
																								_clip_data.revertRotation = new Quaternion (m_effect.transform.localRotation.x, m_effect.transform.localRotation.y, m_effect.transform.localRotation.z, m_effect.transform.localRotation.w);
																								_clip_data.revertScale = new Vector3 (m_effect.transform.localScale.x, m_effect.transform.localScale.y, m_effect.transform.localScale.z);
																								revertEditorNodeList.Add (_clip_data);

																								m_effect.transform.localPosition = Vector3.zero;
																								m_effect.transform.localRotation = Quaternion.identity;
																								m_effect.transform.localScale = Vector3.one;
																								// Activating here also shows editor nodes that the
																								// effect step hid earlier in this call, when both
																								// steps select the same EditorEffectNode.
																								m_effect.gameObject.SetActive (true);	
																						}
																				}
																		}
																}
														}
												}
										}
								}

								// Animation runs after the editor node reset, so fighters return
								// to idle on transforms that are already reset.
								if (revertAction == true) {
										if (m_animation_root != null) {
											int _index = 0;
											foreach (CutSceneAnimationPlay.AttackPos _pos in System.Enum.GetValues(typeof(CutSceneAnimationPlay.AttackPos))) {
													if ((revertActionType == RevertType.Attack) || (revertActionType == RevertType.AttackAndAttacked) || (revertActionType == RevertType.ALL)) {
															Transform m_player = CutSceneUtility.getAttackPlayerNode (m_animation_root.gameObject, _pos);
															if (m_player) {
																	Transform m_player_spine = m_player.Find (CutSceneUtility.PlayerSpineObjModelName);
																	if (m_player_spine != null) {
																			AnimationControll _anim = m_player_spine.GetComponent<AnimationControll> ();
																			// A missing AnimationControll skips the fighter
																			// without unpausing or changing anything.
																			if (_anim) {
																					// The animation is unpaused first so that the idle
																					// animation set next actually plays.
																					_anim.Pause = false;
																					// Nodes that are already idle are left alone so
																					// their loop does not restart. Dead fighters are
																					// left alone so they stay in their death pose.
																					if (_anim.IsIdle () == false && _anim.IsDead () == false) {
																							// Each fighter gets its own idle name from
																							// GetIdleName, and SetAnimationImm applies it
																							// through the same AnimationControll.
																							_anim.SetAnimationImm (_anim.GetIdleName ());
																					}
																			}
																	}
															}
													}
													_index++;
											}
											_index = 0;
											foreach (CutSceneAnimationPlay.AttackedPos _pos in System.Enum.GetValues(typeof(CutSceneAnimationPlay.AttackedPos))) {
													// Same numbered rule for targets. Attacked1 returns
													// only the first AttackedPos slot's fighter to idle.
													if ((int)revertActionType == (2 + _index) || revertActionType == RevertType.Attacked || revertActionType == RevertType.AttackAndAttacked || revertActionType == RevertType.ALL) {
															Transform m_player = CutSceneUtility.getAttackedPlayerNode (m_animation_root.gameObject, _pos);
															if (m_player) {
																	Transform m_player_spine = m_player.Find (CutSceneUtility.PlayerSpineObjModelName);
																	if (m_player_spine != null) {
																			AnimationControll _anim = m_player_spine.GetComponent<AnimationControll> ();
																			if (_anim) {
																					_anim.Pause = false;
																					if (_anim.IsIdle () == false && _anim.IsDead () == false) {
																							_anim.SetAnimationImm (_anim.GetIdleName ());
																					}
																			}
																	}
															}
													}
													_index++;
											}
									} else {
											// Only positions listed in Attack or Attacked are
											// selected here, and they use the same checks as
											// CacheState's battle root animation branch.
											foreach (CutSceneData.CutSceneCamp _camp in System.Enum.GetValues(typeof(CutSceneData.CutSceneCamp))) {
													foreach (CutSceneData.CampPosition _pos in System.Enum.GetValues(typeof(CutSceneData.CampPosition))) {
															bool isOk = false;
															if (_camp == m_cutscene_data.Attack [0].camp) {
																	int _index = 0;
																	bool isPosHave = false;
																	foreach (CutSceneData.Camp m_attacker in m_cutscene_data.Attack) {
																			if (m_attacker.pos == _pos) {
																					isPosHave = true;
																					break;
																			}
																			_index++;
																	}
																	if (isPosHave == true) {
																			if (revertActionType == RevertType.Attack || revertActionType == RevertType.AttackAndAttacked || revertActionType == RevertType.ALL) {
																					isOk = true;
																			}
																	} else {
																	}
															} else {
																	int _index = 0;
																	bool isPosHave = false;
																	foreach (CutSceneData.Camp m_attacked in m_cutscene_data.Attacked) {
																			if (m_attacked.pos == _pos) {
																					isPosHave = true;
																					break;
																			}
																			_index++;
																	}
																	if (isPosHave == true) {
																			if ((int)revertActionType == (2 + _index) || revertActionType == RevertType.Attacked || revertActionType == RevertType.AttackAndAttacked || revertActionType == RevertType.ALL) {
																					isOk = true;
																			}
																	} else {
																	}
															}
															if (isOk == true) {
																	CutSceneData.Camp _attack_data;
																	_attack_data.camp = _camp;
																	_attack_data.pos = _pos;
																	// Builds a Camp value from the current camp/position
																	// pair, which is what getPlayer takes to find the
																	// fighter under the battle root.
																	Transform m_player = CutSceneUtility.getPlayer (m_battle_root.gameObject, _attack_data);
																	// Fighters that getPlayer does not find are skipped,
																	// together with their model lookup.
																	if (m_player) {
																			Transform m_player_spine = m_player.Find (CutSceneUtility.PlayerSpineObjModelName);
																			if (m_player_spine) {
																					AnimationControll _anim = m_player_spine.GetComponent<AnimationControll> ();
																					if (_anim) {
																							_anim.Pause = false;
																							string _anim_name = _anim.GetCurrentTriggerName ();
																							if (_anim.IsIdle () == false && _anim.IsDead () == false) {
																									// Dead fighters are unpaused by the line above but
																									// keep their current animation.
																									_anim.SetAnimationImm (_anim.GetIdleName ());
																							}
																					}
																			}
																	}
															}
													}
											}
									}
								}
								// ビルドを戻す
								if (revertBuild == true) {

										//　カメラ
										SceneFollowCamera[] _scene_follow_cameras = GameObject.FindObjectsOfType<SceneFollowCamera> ();
										// Every SceneFollowCamera that Unity finds is moved, not
										// only those under the battle or animation root.
										foreach (SceneFollowCamera _camera in _scene_follow_cameras) {
												// Example: a camera at local (4, 2, -10) ends at (0,
												// 2, -10).
												Transform _node = _camera.transform;
												// Only x is reset to 0. The camera keeps its height
												// and depth and is re-centered sideways.
												_node.localPosition = new Vector3(0, _node.localPosition.y, _node.localPosition.z);
										}

										// After a delete of the animation root, getScerne can only
										// find the battle root's Build child.
										Transform m_build = getScerne();
										// Only a found node is changed. Scenes with no Build child
										// skip this without error.
										if (m_build) {
												// The scenery node is always turned on and never
												// off. A hidden "Build" node becomes visible again.
												m_build.gameObject.SetActive(true);
										}
								}

								// Set last, so an exception in any earlier step leaves it
								// unchanged.
								isTriggered = true;
								
						}
				}


		}


		/// <summary>
		/// Stopping the timeline runs the same path as reversing it.
		/// </summary>
		public override void Stop ()
		{
				Reverse ();
		}

		/// <summary>
		/// Finds the child named "Build". The animation root is searched first, then the battle
		/// root. Returns null when neither root has one.
		/// </summary>
		private Transform getScerne()
		{
				// The child name is fixed. A scenery object with another name is not found by
				// either CacheState or Trigger.
				string buildName = "Build";
				Transform _root = null;
				// The roots are looked up again instead of passed in, so after Trigger destroys
				// the animation root the search goes on to the battle root.
				AnimationRoot m_animation_root = CutSceneUtility.GetAnimationRoot ();
				if (m_animation_root != null) {
						_root = m_animation_root.transform;
						// A Build child under the animation root ends the search, and the battle
						// root is not checked.
						Transform m_build = _root.FindInChild (buildName);
						if (m_build)
						{
								return m_build;
						}
				}

				BattleRoot m_battle_root = CutSceneUtility.GetBattleRoot ();
				if (m_battle_root != null) {
						_root = m_battle_root.transform;
						// The battle root is checked only when the animation root is missing or
						// has no Build child.
						Transform m_build = _root.FindInChild (buildName);
						if (m_build)
						{
								return m_build;
						}
				}

				// Reached when neither root exists or neither has a Build child, and callers check
				// for this.
				return null;
		}

		/// <summary>
		/// Finds the global effect node with the same priority, animation root first and then
		/// battle root. Returns null when neither has it.
		/// </summary>
		private Transform getGlobalNode()
		{
			Transform _node = null;
			AnimationRoot m_animation_root = CutSceneUtility.GetAnimationRoot();
			// The implicit bool test also treats a destroyed animation root as absent, so the
			// battle root is checked instead.
			if (m_animation_root)
			{
				// The name comes from CutSceneUtility.GlobalEffectName. A match under the
				// animation root ends the search.
				_node = m_animation_root.transform.FindInChild(CutSceneUtility.GlobalEffectName);
				if (_node)
				{
					return _node;
				}
			}

			BattleRoot m_battle_root = CutSceneUtility.GetBattleRoot();
			if (m_battle_root != null)
			{
				// The battle root is searched for the same name only when the animation root is
				// missing or has no match.
				_node = m_battle_root.transform.FindInChild(CutSceneUtility.GlobalEffectName);
				if (_node)
				{
					return _node;
				}
			}

			// Callers test the result before searching for effects, so a missing global node only
			// skips the global effect work.
			return null;
		}
}
