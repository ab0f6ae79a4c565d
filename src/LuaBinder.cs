/*
 * Registers each wrap with the Lua state inside a tree of modules, opened by BeginModule and
 * closed by EndModule, which have to stay paired. BeginModule(null) opens the global table. Each
 * named BeginModule nests the wraps that follow it under that name until its EndModule. Wraps
 * named Outer_Inner go inside a module named Outer, as EngineGlobal_LuaModeWrap does inside
 * EngineGlobal. The last EndModule closes the global module opened first.
 */
using System;
using LuaInterface;

/// <summary>
/// Registers every wrap with the Lua state, each under the module its Lua name lives in. Each area keeps its
/// Register lines in its own block.
/// </summary>
public static class LuaBinder
{
    public static void Bind(LuaState L)
    {
        L.BeginModule(null);
        // Lua runtime
        LuaMgrWrap.Register(L);
        // Opening EngineGlobal puts LuaMode's wrap in an EngineGlobal table, matching the enum's
        // nesting in C#.
        L.BeginModule("EngineGlobal");
        EngineGlobal_LuaModeWrap.Register(L);
        L.EndModule();
        // resources
        DUtilWrap.Register(L);
        MonoNewSingleton_DTimerWrap.Register(L);
        DTimerWrap.Register(L);
        // DTimer_TimerInfoWrap follows the Outer_Inner pattern, so it is registered inside a
        // DTimer module opened after DTimerWrap.
        L.BeginModule("DTimer");
        DTimer_TimerInfoWrap.Register(L);
        L.EndModule();
        // boot
        Singleton_LuaMgrWrap.Register(L);
        // UnityEngine is opened here for Component and again below for Events, and each time it is
        // closed before the next area.
        L.BeginModule("UnityEngine");
        UnityEngine_ComponentWrap.Register(L);
        L.EndModule();
        GameMainWrap.Register(L);
        GameMain_CSharpWrap.Register(L);
        SMTransitionWrap.Register(L);
        // sockets
        DragonObjectWrap.Register(L);
        DragonBehaviourWrap.Register(L);
        NetHandler2Wrap.Register(L);
        L.BeginModule("NetworkMgr2");
        NetworkMgr2_NetworkDisconnnectCodeWrap.Register(L);
        L.EndModule();
        // UI
        SelectScrollViewWrap.Register(L);
        ClickLongPressListenerWrap.Register(L);
        L.BeginModule("ClickLongPressListener");
        ClickLongPressListener_GestureWrap.Register(L);
        L.EndModule();
        MainSelectBoxComWrap.Register(L);
        UIItemShakeWrap.Register(L);
        UIEffectShowWrap.Register(L);
        UIClickEffectWrap.Register(L);
        ColorContrastWrap.Register(L);
        GuideClickWrap.Register(L);
        UTableCellWrap.Register(L);
        RollCardBoxArrowSyncWrap.Register(L);
        UHudTextEntryCurvesWrap.Register(L);
        // Two levels are open, so two EndModule calls follow; dropping one would leave every later
        // wrap inside DG.Tweening.
        L.BeginModule("DG");
        L.BeginModule("Tweening");
        DG_Tweening_DOTweenModulePhysicsWrap.Register(L);
        DG_Tweening_DOTweenModuleSpriteWrap.Register(L);
        DG_Tweening_DOTweenModuleUnityVersionWrap.Register(L);
        DG_Tweening_DOTweenModuleUtilsWrap.Register(L);
        L.EndModule();
        L.EndModule();
        // rich text
        L.BeginModule("MyRichText");
        // MyRichText.RichText holds the two alignment wraps, and the two EndModule calls after
        // them close both levels.
        L.BeginModule("RichText");
        MyRichText_RichText_AligmentHWrap.Register(L);
        MyRichText_RichText_AligmentVWrap.Register(L);
        L.EndModule();
        L.EndModule();
        L.BeginModule("UnityEngine");
        L.BeginModule("Events");
        UnityEngine_Events_UnityEvent_stringWrap.Register(L);
        L.EndModule();
        L.EndModule();
        L.BeginModule("TMPro");
        TMPro_TMP_InputFieldWrap.Register(L);
        // TMP_InputField opens inside TMPro after TMPro_TMP_InputFieldWrap, so its SubmitEvent
        // wrap nests under that name.
        L.BeginModule("TMP_InputField");
        TMPro_TMP_InputField_SubmitEventWrap.Register(L);
        L.EndModule();
        L.EndModule();
        // cutscenes
        BattleRootWrap.Register(L);
        L.BeginModule("CutSceneData");
        CutSceneData_CampPositionWrap.Register(L);
        CutSceneData_CampWrap.Register(L);
        CutSceneData_CutSceneCampWrap.Register(L);
        L.EndModule();
        // characters
        CharacterRenderQueueWrap.Register(L);
        EmotionSpineControlWrap.Register(L);
        GhostControllerWrap.Register(L);
        PlayEmotionWrap.Register(L);
        PlaySpineAnimWrap.Register(L);
        SceneAnimaCtrlWrap.Register(L);
        L.BeginModule("Spine");
        Spine_AnimationStateDataWrap.Register(L);
        Spine_RegionAttachmentWrap.Register(L);
        L.EndModule();
        // map
        AdventureMapWrap.Register(L);
        AnimEventWrap.Register(L);
        ChapterLevelWrap.Register(L);
        ChapterLineWrap.Register(L);
        CurvePosUpdateWrap.Register(L);
        MapAnimationWrap.Register(L);
        NewParabolaWrap.Register(L);
        PassEventWrap.Register(L);
        PathEventWrap.Register(L);
        PointEventWrap.Register(L);
        AtkValueWrap.Register(L);
        AtkValuesWrap.Register(L);
        HurtValueWrap.Register(L);
        HurtValuesWrap.Register(L);
        MoveValuesWrap.Register(L);
        TableValueWrap.Register(L);
        // rendering
        EffectRenderQueueWrap.Register(L);
        MyEffectWrap.Register(L);
        DirFollowWrap.Register(L);
        // CameraTransitions holds two wraps directly plus two inner modules, CameraTransitionFlip
        // and CameraTransitionWarpWave, each with its Modes wrap.
        L.BeginModule("CameraTransitions");
        CameraTransitions_CameraTransitionWrap.Register(L);
        CameraTransitions_CameraTransitionEffectsWrap.Register(L);
        L.BeginModule("CameraTransitionFlip");
        CameraTransitions_CameraTransitionFlip_ModesWrap.Register(L);
        L.EndModule();
        L.BeginModule("CameraTransitionWarpWave");
        CameraTransitions_CameraTransitionWarpWave_ModesWrap.Register(L);
        L.EndModule();
        L.EndModule();
        // The EndModule before this one closes CameraTransitions; this one closes the global
        // module from BeginModule(null).
        L.EndModule();
    }
}
