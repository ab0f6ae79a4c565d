/*
 * Lists which track types each kind of track group may hold, and which item types each kind of
 * track may hold, and answers lookups against those lists. The lookup is two steps: a group type
 * gives its track types through GetAllowedTrackTypes, and each of those track types gives its item
 * types through GetAllowedItemTypes. All the lists and both dictionaries are static, so every
 * instance reads the same data. The Instance property hands out one cached object for callers that
 * need an IDirectorClass.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DDirector
{
    /// <summary>
    /// 系统类
    /// </summary>
    public class DDirectorClass : IDirectorClass
    {
        /// <summary>
        /// Cached object behind Instance. It stays null until Instance is first read.
        /// </summary>
        public static DDirectorClass _instance;

        /// <summary>
        /// 导演组
        /// </summary>
        public static List<Type> DirectorGroupList = new List<Type>()
        {
            typeof(AudioTrack),
            typeof(GlobalItemTrack),
            typeof(ShotTrack),
        };
        /// <summary>
        /// 角色导演组
        /// </summary>
        public static List<Type> CharacterTrackGroupList = new List<Type>()
        {
            typeof(DialogueTrack),
            typeof(MecanimTrack),
            typeof(TransformTrack),
        };
        /// <summary>
        /// 演员导演组
        /// </summary>
        public static List<Type> ActorTrackGroupList = new List<Type>()
        {
            typeof(ActorItemTrack),
            typeof(CurveTrack),
        };
        /// <summary>
        /// 多个演员导演组
        /// </summary>
        public static List<Type> MultiActorTrackGroupList = new List<Type>()
        {
            typeof(ActorItemTrack),
            typeof(MultiCurveTrack),
        };


        /// <summary>
        /// Maps a track group type to the track types it accepts. It is declared after the four
        /// group lists because static field initializers run in textual order; if it were moved
        /// above them, it would store null for every entry. ActorItemTrack sits in both the
        /// single-actor and multi-actor lists, so both group kinds share the same item rules for
        /// it.
        /// </summary>
        public static Dictionary<Type, List<Type>> AllowedTrackTypesDic = new Dictionary<Type, List<Type>>
        {
            { typeof(ActorTrackGroup), ActorTrackGroupList },
            { typeof(CharacterTrackGroup), CharacterTrackGroupList },
            { typeof(DirectorGroup), DirectorGroupList },
            { typeof(MultiActorTrackGroup), MultiActorTrackGroupList },
        };

        #region __________ALLOWED__ITEM__TYPES__________

        /// <summary>
        /// This one list decides the items for ActorItemTrack in both ActorTrackGroup and
        /// MultiActorTrackGroup. TransformLookAtAction also appears in TransformTrackList, so it is
        /// allowed on both track kinds.
        /// </summary>
        public static List<Type> ActorItemTrackList = new List<Type>()
        {
            typeof(CharacterAnimationChangeEvent), //切换演员动画
            typeof(FadeInCustomEvent), //渐入
            typeof(FadeOutCustomEvent), //渐出
            typeof(ShakeEvent), //抖动
            typeof(SpineAnimationChangeEvent), //切换演员Spine动画
            typeof(SpineAnimationChangeFixEvent), //切换演员Spine动画(已修复)
            typeof(PauseAudioEvent), //暂停音效
            typeof(PlayAudioEvent), //播放音效
            typeof(PlayOneShotAudioEvent), //播放一次音效
            typeof(StopAudioEvent), //结束音效
            typeof(DisableBehaviour), //关闭行为
            typeof(DisableGameObject), //关闭游戏物体
            typeof(EnableBehaviour), //开启行为
            typeof(EnableGameObject), //开启游戏物体
            typeof(EnableGameObjectAction), //开启游戏物体行为
            typeof(SendMessageGameObject), //发送消息
            typeof(PauseParticleSystemEvent), //暂停粒子系统
            typeof(PlayParticleSystemEvent), //播放粒子系统
            typeof(StopParticleSystemEvent), //结束粒子系统
            typeof(AttachChildrenEvent), //添加孩子
            typeof(DetachChildrenEvent), //分离孩子
            typeof(SetLocalPositionEvent), //设置本地位置
            typeof(SetParent), //设置父级
            typeof(SetPositionEvent), //设置位置
            typeof(SetRelativePositionEvent), //设置相对位置
            typeof(TransformLookAtAction), //转换看向行为
        };

        /// <summary>
        /// AudioTrack and DialogueTrack both allow only DDirectorAudio, but each has its own list
        /// object, so adding to one does not change the other.
        /// </summary>
        public static List<Type> AudioTrackList = new List<Type>()
        {
            typeof(DDirectorAudio)
        };

        public static List<Type> CurveTrackList = new List<Type>()
        {
            typeof(DDirectorActorClipCurve)
        };

        public static List<Type> DialogueTrackList = new List<Type>()
        {
            typeof(DDirectorAudio)
        };

        public static List<Type> GlobalItemTrackList = new List<Type>()
        {
            typeof(CameraChangeEvent), //摄像机改变
            typeof(CameraChangeTimeEvent), //摄像机改变时间
            typeof(CameraMoveEvent), //摄像机移动
            typeof(CameraPullEvent), //摄像机拉动
            typeof(CharacterMoveEvent), //角色移动
            typeof(CharactorRevertEvent), //角色还原
            typeof(CovertEvent), //转换新版声音管理器
            typeof(CustomEvent), //设置自定义
            typeof(DamageStartEvent), //受伤开始
            typeof(DeadStartEvent), //死亡开始
            typeof(FadeInEvent), //渐入
            typeof(FadeOutEvent), //渐出
            typeof(HideEvent), //隐藏(Clone Unit)
            typeof(LiHui2Event), //改变立绘
            typeof(LiHuiEvent), //改变立绘（1X立绘为空就不显示）
            typeof(PostProcessEvent), //后处理
            typeof(SceneVisibleEvent), //场景可视
            typeof(SetAttackIdleEvent), //设置进攻状态闲置
            typeof(ShaderZWriteOnEvent), //深度写入开启
            typeof(SkipTimeEvent), //跳转时间
            typeof(TimeScaleEvent), //时间流量
            typeof(PlayClipAtPointAudioEvent), //播放自定义位置音效
            typeof(PlaySimpleAudioEvent), //播放简单音效
            typeof(PauseCutscene), //暂停过场动画
            typeof(PlayCutscene), //播放过场动画
            typeof(StopCutscene), //结束过场动画
            typeof(DebugLogErrorEvent), //日志报错
            typeof(DebugLogMessageEvent), //日志信息
            typeof(DebugLogWarningEvent), //日志警报
            typeof(DisableGameObjectGlobal), //关闭游戏物体 (全局)
            typeof(EnableGameObjectGlobal), //开启游戏物体 (全局)
            typeof(ColorTransition), //颜色过渡（变色）
            typeof(FadeFromBlack), //从黑渐入
            typeof(FadeFromWhite), //从白渐入
            typeof(FadeToBlack), //渐入黑
            typeof(FadeToWhite), //渐入白
        };

        /// <summary>
        /// MecanimTrack is a key with this empty list. A lookup for it returns no item types, like
        /// an unknown type does. The difference is that it returns this shared list rather than a
        /// new one.
        /// </summary>
        public static List<Type> MecanimTrackList = new List<Type>()
        {
        };

        public static List<Type> MultiCurveTrackList = new List<Type>()
        {
            typeof(DDirectorMultiActorCurveClip)
        };

        public static List<Type> ShotTrackList = new List<Type>()
        {
            typeof(DDirectorShot)
        };

        public static List<Type> TransformTrackList = new List<Type>()
        {
            typeof(SetTransformEvent), //设置Transform
            typeof(TransformLookAtAction), // 转换看行为
        };

        /// <summary>
        /// Maps a track type to the item types it accepts. Like AllowedTrackTypesDic, it must stay
        /// below the lists it references, or those entries would be null.
        /// </summary>
        public static Dictionary<Type, List<Type>> AllowedItemTypesDic = new Dictionary<Type, List<Type>>
        {
            {typeof(ActorItemTrack), ActorItemTrackList},
            {typeof(AudioTrack), AudioTrackList},
            {typeof(CurveTrack), CurveTrackList},
            {typeof(DialogueTrack), DialogueTrackList},
            {typeof(GlobalItemTrack), GlobalItemTrackList},
            {typeof(MecanimTrack), MecanimTrackList},
            {typeof(MultiCurveTrack), MultiCurveTrackList},
            {typeof(ShotTrack), ShotTrackList},
            {typeof(TransformTrack), TransformTrackList},
        };
        #endregion
        /// <summary>
        /// Keys are matched by exact Type, so a subclass of a listed group that is not itself a key
        /// gets an empty list. A known key returns the shared static list itself. A caller that
        /// adds to or removes from that list changes the answer for every later call. An unknown
        /// type gets a new empty list each call. A null argument makes ContainsKey throw
        /// ArgumentNullException.
        /// </summary>
        public List<Type> GetAllowedTrackTypes(Type trackGroup)
        {
            if (AllowedTrackTypesDic.ContainsKey(trackGroup))
            {
                return AllowedTrackTypesDic[trackGroup];
            }
            return new List<Type>();
        }

        /// <summary>
        /// This is the second step after GetAllowedTrackTypes. For example, typeof(DirectorGroup)
        /// there gives AudioTrack, GlobalItemTrack and ShotTrack, and passing typeof(ShotTrack)
        /// here then gives only DDirectorShot. The same rules on shared lists, exact matching and
        /// null apply.
        /// </summary>
        public List<Type> GetAllowedItemTypes(Type timelineTrack)
        {
            if (AllowedItemTypesDic.ContainsKey(timelineTrack))
            {
                return AllowedItemTypesDic[timelineTrack];
            }
            return new List<Type>();
        }

        /// <summary>
        /// Creates the object on first read and returns the same one afterwards. Assigning the
        /// public _instance field directly replaces what this property returns.
        /// </summary>
        public static DDirectorClass Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new DDirectorClass();
                }
                return _instance;
            }
        }
    }
}
