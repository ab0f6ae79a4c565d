/*
 * Timeline events and one action that drive an actor's legacy Animation component or its Animator.
 * Each event's Trigger looks up the component on the actor it is given, returns quietly if the
 * component is missing, and passes its serialized fields to one Unity call such as Blend,
 * CrossFade, Rewind, Stop, Play, SetBool or SetIKPosition. Every Reverse override shown here is
 * empty, so reversing those events leaves the actor as it is. PlayAnimationEvent instead spans a
 * range of time: on each UpdateTime it poses the actor at the running time of its clip, and at End
 * it stops all animation.
 */
using UnityEngine;

namespace DDirector
{
    /// <summary>
    /// Animationイベント
    /// </summary>
    public class BlendAnimationEvent : DDirectorActorEvent
    {
        /// <summary>
        /// 再生するアニメーション名
        /// </summary>
        public string Animation = string.Empty;

        /// <summary>
        /// Target weight
        /// </summary>
        public float TargetWeight = 1.0f;

        /// <summary>
        /// How long will it take to blend?
        /// </summary>
        public float FadeLength = 0.3f;

        /// <summary>
        /// Moves the named state's weight toward TargetWeight over FadeLength seconds while other
        /// states keep playing. A null actor, or one without an Animation component, does nothing.
        /// </summary>
        public override void Trigger(GameObject actor)
        {
            if (actor != null)
            {
                Animation animationel = actor.GetComponent<Animation>();
                // Unity's bool test on a UnityEngine.Object is false both for null and for a
                // destroyed component, so this one check covers both cases.
                if (!animationel)
                    return;

                animationel.Blend(this.Animation, this.TargetWeight, this.FadeLength);
            }
        }

        public override void Reverse(GameObject actor)
        {

        }
    }

    /// <summary>
    /// Animationイベント
    /// </summary>
    public class CrossFadeAnimationEvent : DDirectorActorEvent
    {
        /// <summary>
        /// Tells CrossFade which other states to fade out: those in the same layer, or all of them.
        /// </summary>
        public PlayMode PlayMode;

        /// <summary>
        /// 再生するアニメーション名
        /// </summary>
        public string Animation = string.Empty;

        /// <summary>
        /// Target weight
        /// </summary>
        public float TargetWeight = 1.0f;

        public override void Trigger(GameObject actor)
        {
            if (actor != null)
            {
                Animation animationel = actor.GetComponent<Animation>();
                if (!animationel)
                    return;

                // CrossFade's second argument is the fade length in seconds, so TargetWeight is
                // used here as a time. With the default of 1.0, the crossfade takes one second.
                animationel.CrossFade(this.Animation, this.TargetWeight, this.PlayMode);
            }
        }

        public override void Reverse(GameObject actor)
        {

        }
    }

    /// <summary>
    /// Playbackボタンを押した場合のアニメーションのスキップ不具合の為に作成。
    /// </summary>
    public class PlayAnimationEvent : DDirectorActorAction
    {
        /// <summary>
        /// The clip is added to the Animation component under its own name the first time
        /// UpdateTime finds no state for it.
        /// </summary>
        public AnimationClip animationClip;
        public WrapMode wrapMode;

        /// <summary>
        /// Stops a non-looping action from outlasting its clip. For example, a 2.5 second clip with
        /// Duration 4 cuts Duration to 2.5. Loop and PingPong clips keep any Duration.
        /// </summary>
        public void Update()
        {
            if (wrapMode != WrapMode.Loop && wrapMode != WrapMode.PingPong
                && animationClip && Duration > animationClip.length)
            {
                Duration = animationClip.length;
            }
        }

        /// <summary>
        /// Only the wrap mode is set here; starting playback and posing the actor happen in
        /// UpdateTime.
        /// </summary>
        public override void Trigger(GameObject Actor)
        {
            Animation animation = Actor.GetComponent<Animation>();
            if ((!animationClip) || (!animation))
                return;

            animation.wrapMode = wrapMode;
        }

        public override void UpdateTime(GameObject Actor, float runningTime, float deltaTime)
        {
            Animation animation = Actor.GetComponent<Animation>();
            if ((!animation) || (animationClip == null))
                return;

            // Indexing by name gives null when no state exists, so the clip is registered once and
            // then reused on later calls.
            if (animation[animationClip.name] == null)
                animation.AddClip(animationClip, animationClip.name);

            var state = animation[animationClip.name];

            // Play starts only when the clip is not already playing, so repeated UpdateTime calls
            // do not restart it.
            if (!animation.IsPlaying(animationClip.name))
            {
                animation.wrapMode = wrapMode;
                animation.Play(animationClip.name);
            }
            
            // Posing by an explicit time puts the actor on the right frame whatever deltaTime was,
            // even after a skip. The state is enabled just long enough for Sample to write the
            // pose at runningTime, then disabled again so it does not go on driving the actor by
            // itself.
            state.time = runningTime;
            state.enabled = true;
            animation.Sample();
            state.enabled = false;
        }

        public override void End(GameObject Actor)
        {
            Animation animation = Actor.GetComponent<Animation>();
            if (animation)
            {
                // With no name given, Stop halts every state on the component, not only this clip.
                animation.Stop();
            }
        }
    }

    /// <summary>
    /// アニメーションのリワインドイベント
    /// </summary>
    public class RewindAnimationEvent : DDirectorActorEvent
    {
        /// <summary>
        /// 再生するアニメーション
        /// </summary>
        public string Animation = string.Empty;

        public override void Trigger(GameObject actor)
        {
            if (actor != null)
            {
                Animation animationel = actor.GetComponent<Animation>();
                if (!animationel)
                    return;

                // Rewind sets the named state's time back to zero without changing whether it
                // plays.
                animationel.Rewind(this.Animation);
            }
        }

        public override void Reverse(GameObject actor)
        {

        }
    }

    /// <summary>
    /// アニメーションのSample
    /// </summary>
    public class SampleAnimationEvent : DDirectorActorEvent
    {
        /// <summary>
        /// サンプリング時間
        /// </summary>
        public float Time = 0f;
        /// <summary>
        /// 再生するアニメーション
        /// </summary>
        public string Animation = string.Empty;

        /// <summary>
        /// Poses the actor at Time seconds into the named state without leaving it running. It uses
        /// the same enable, Sample, disable steps as PlayAnimationEvent.
        /// </summary>
        public override void Trigger(GameObject actor)
        {
            if (actor != null)
            {
                Animation animationel = actor.GetComponent<Animation>();
                if (!animationel)
                    return;

                animationel[Animation].time = Time;
                animationel[Animation].enabled = true;
                animationel.Sample();
                animationel[Animation].enabled = false;
            }
        }

        public override void Reverse(GameObject actor)
        {

        }
    }

    /// <summary>
    /// アニメーションのストップ
    /// </summary>
    public class StopAnimationEvent : DDirectorActorEvent
    {
        /// <summary>
        /// 再生するアニメーション
        /// </summary>
        public string Animation = string.Empty;

        public override void Trigger(GameObject actor)
        {
            if (actor != null)
            {
                Animation animationel = actor.GetComponent<Animation>();
                if (!animationel)
                    return;

                // Only the named state stops; other states on the component keep playing.
                animationel.Stop(this.Animation);
            }
        }

        public override void Reverse(GameObject actor)
        {

        }

    }

    /// <summary>
    /// アニメーターのクロスフェードイベント
    /// </summary>
    public class CrossFadeAnimatorEvent : DDirectorActorEvent
    {
        /// <summary>
        /// アニメーションステート名
        /// </summary>
        public string AnimationStateName = string.Empty;

        /// <summary>
        /// 遷移期間
        /// </summary>
        public float TransitionDuration = 1.0f;

        /// <summary>
        /// アニメーターレイヤー
        /// </summary>
        public int Layer = -1;

        /// <summary>
        /// This field is private and never assigned, so every CrossFade passes negative infinity,
        /// the same value Unity uses as this parameter's default. CrossFade reads
        /// TransitionDuration as a fraction of the state's length, not as seconds, so 1.0 spans one
        /// full length. A Layer of -1 uses the first state found with the given name.
        /// </summary>
        private float NormalizedTime = float.NegativeInfinity;

        public override void Trigger(GameObject actor)
        {
            Animator animator = actor.GetComponent<Animator>();
            if (animator == null)
                return;

            animator.CrossFade(AnimationStateName, TransitionDuration, Layer, NormalizedTime);
        }
    }

    /// <summary>
    /// アニメーターのターゲットマッチングイベント
    /// </summary>
    public class MatchTargetEvent : DDirectorActorEvent
    {
        /// <summary>
        /// ターゲットとなるゲームオブジェクト
        /// </summary>
        public GameObject target;
        /// <summary>
        /// ターゲットの部位
        /// </summary>
        public AvatarTarget avatarTarget;
        /// <summary>
        /// 開始タイム
        /// </summary>
        public float startTime;
        /// <summary>
        /// 終了タイム
        /// </summary>
        public float targetTime;

        public override void Trigger(GameObject actor)
        {
            Animator animator = actor.GetComponent<Animator>();
            if (animator == null)
                return;

            // The mask weights position at one and rotation at zero, so only the target's position
            // is matched and the rotation passed below has no effect.
            UnityEngine.MatchTargetWeightMask weightMask = new MatchTargetWeightMask(Vector3.one, 0f);

            // target must be assigned, because its transform is read directly. startTime and
            // targetTime are normalized times within the current state. For example, 0.2 and 0.6
            // match the body part to the target between 20% and 60% of the state.
            animator.MatchTarget(target.transform.position, target.transform.rotation, avatarTarget, weightMask, startTime, targetTime);
        }
    }


    /// <summary>
    /// アニメータステートのプレイ実行イベント
    /// </summary>
    public class PlayAnimatorEvent : DDirectorActorEvent
    {
        /// <summary>
        /// 再生ステート名
        /// </summary>
        public string StateName;
        /// <summary>
        /// レイヤー位置
        /// </summary>
        public int Layer = -1;
        /// <summary>
        /// Like NormalizedTime in CrossFadeAnimatorEvent, this is never set, so Play always gets
        /// Unity's default value.
        /// </summary>
        private float Normalizedtime = float.NegativeInfinity;

        public override void Trigger(GameObject actor)
        {
            UnityEngine.Animator animator = actor.GetComponent<Animator>();
            if (animator == null)
                return;

            // Play jumps straight into the state with no transition. With Layer -1, the first
            // state found with StateName is played.
            animator.Play(StateName, Layer, Normalizedtime);
        }
    }

    /// <summary>
    /// アニメーターの真偽フラグ値設定イベント
    /// </summary>
    public class SetBoolAnimatorEvent : DDirectorActorEvent
    {
        /// <summary>
        /// 名前
        /// </summary>
        public string BoolName;
        /// <summary>
        /// 設定する値
        /// </summary>
        public bool Value;

        public override void Trigger(GameObject actor)
        {
            Animator animator = actor.GetComponent<Animator>();
            if (animator != null)
            {
                // Only the Animator parameter is changed; any transition that depends on it
                // happens on the Animator's own update.
                animator.SetBool(BoolName, Value);
            }
        }
    }

    /// <summary>
    /// アニメーターの浮動小数点値設定イベント
    /// </summary>
    public class SetFloatAnimatorEvent : DDirectorActorEvent
    {
        /// <summary>
        /// 名前
        /// </summary>
        public string FloatName;
        /// <summary>
        /// 設定する値
        /// </summary>
        public float Value;

        public override void Trigger(GameObject actor)
        {
            UnityEngine.Animator animator = actor.GetComponent<Animator>();
            if (animator == null)
                return;

            // As with SetBoolAnimatorEvent, this only writes the parameter, and the Animator
            // reacts to it when it next evaluates.
            animator.SetFloat(FloatName, Value);
        }
    }

    /// <summary>
    /// アニメーターのIK位置設定イベント
    /// </summary>
    public class SetIKPositionAnimatorEvent : DDirectorActorEvent
    {
        /// <summary>
        /// IKGoal
        /// </summary>
        public AvatarIKGoal Goal;
        /// <summary>
        /// 位置
        /// </summary>
        public Vector3 GoalPosition;

        public override void Trigger(GameObject actor)
        {
            UnityEngine.Animator animator = actor.GetComponent<Animator>();
            if (animator == null)
                return;

            // The position is in world space. It moves the goal only as far as the goal's IK
            // position weight allows, which SetIKPositionWeightAnimatorEvent sets; at weight 0 the
            // goal has no effect.
            animator.SetIKPosition(Goal, GoalPosition);
        }
    }

    /// <summary>
    /// アニメータのIKコントロール重み設定イベント
    /// </summary>
    public class SetIKPositionWeightAnimatorEvent : DDirectorActorEvent
    {
        /// <summary>
        /// IKGoal
        /// </summary>
        public AvatarIKGoal Goal;

        /// <summary>
        /// 値
        /// </summary>
        public float Value;

        public override void Trigger(GameObject actor)
        {
            UnityEngine.Animator animator = actor.GetComponent<Animator>();
            if (animator == null)
                return;

            // Unity reads this weight in the range 0 to 1, where 0 ignores the IK position and 1
            // reaches it fully.
            animator.SetIKPositionWeight(Goal, Value);
        }
    }

    /// <summary>
    /// アニメータのIK回転設定イベント
    /// </summary>
    public class SetIKRotationAnimatorEvent : DDirectorActorEvent
    {
        /// <summary>
        /// IKGoal
        /// </summary>
        public AvatarIKGoal Goal;

        /// <summary>
        /// 向き
        /// </summary>
        public Quaternion GoalRotation;

        public override void Trigger(GameObject actor)
        {
            UnityEngine.Animator animator = actor.GetComponent<Animator>();
            if (animator == null)
                return;

            // The rotation is in world space and is blended by the goal's IK rotation weight, not
            // by the position weight.
            animator.SetIKRotation(Goal, GoalRotation);
        }
    }
}
