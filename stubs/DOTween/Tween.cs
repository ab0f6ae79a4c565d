// Replacement for DOTween (Demigiant): tweens that interpolate, ease, loop and call back on the engine stand-in's frame loop.
using System.Collections.Generic;
using DG.Tweening.Core;
using DG.Tweening.Core.Easing;

namespace DG.Tweening
{
    public delegate void TweenCallback();
    public delegate void TweenCallback<in T>(T value);

    /// <summary>
    /// Only Restart and Yoyo exist here; DOTween also has LoopType.Incremental.
    /// </summary>
    public enum LoopType { Restart, Yoyo }

    /// <summary>
    /// A timed change: waits its delay, then runs its duration once per loop (Yoyo loops run back),
    /// applying the eased position each update; completes, calls back and (autoKill) goes away.
    /// </summary>
    public abstract class Tween
    {
        public object target;
        public TweenCallback onComplete, onPlay;
        internal float duration, delay, position, delayElapsed;
        internal int loops = 1, completedLoops;
        internal LoopType loopType;
        internal Ease easeType = Ease.OutQuad;
        internal bool autoKill = true, isIndependentUpdate, started, isPlaying = true, active = true, isComplete;
        internal Sequence sequenceParent;

        internal abstract void Startup();
        internal abstract void Apply(float loopPosition);

        internal float EasedFraction(float loopPosition)
        {
            return duration > 0 ? EaseManager.Evaluate(easeType, loopPosition / duration) : 1f;
        }

        internal float FullDuration
        {
            get { return delay + duration * (loops < 0 ? 1 : loops); }
        }

        /// <summary>
        /// Moves the tween on by dt seconds of its own time.
        /// </summary>
        internal void Advance(float dt)
        {
            if (!active || isComplete || !isPlaying)
            {
                return;
            }
            if (!started)
            {
                delayElapsed += dt;
                if (delayElapsed < delay)
                {
                    return;
                }
                dt = delayElapsed - delay;
                Begin();
            }
            position += dt;
            while (position >= duration && !isComplete)
            {
                if (loops >= 0 && completedLoops + 1 >= loops)
                {
                    position = duration;
                    isComplete = true;
                }
                else if (duration <= 0)
                {
                    position = 0;
                    break;
                }
                else
                {
                    completedLoops++;
                    position -= duration;
                }
            }
            ApplyAndReport();
        }

        /// <summary>
        /// Puts a tween held by a sequence at time t of its own (delay included).
        /// </summary>
        internal void Goto(float t)
        {
            if (t < delay || !active)
            {
                return;
            }
            if (!started)
            {
                Begin();
            }
            t -= delay;
            bool done = loops >= 0 && t >= duration * loops;
            if (done && isComplete)
            {
                return;
            }
            isComplete = done;
            completedLoops = done ? loops - 1 : (duration > 0 ? (int)(t / duration) : 0);
            position = done ? duration : t - completedLoops * duration;
            ApplyAndReport();
        }

        void Begin()
        {
            started = true;
            Startup();
            // onPlay fires only here, once per tween; DOTween also fires it each time a paused
            // tween plays again.
            if (onPlay != null) onPlay();
        }

        void ApplyAndReport()
        {
            bool back = loopType == LoopType.Yoyo && completedLoops % 2 == 1;
            Apply(back ? duration - position : position);
            if (isComplete)
            {
                if (sequenceParent == null) isPlaying = false;
                if (onComplete != null) onComplete();
                if (autoKill && sequenceParent == null) Kill();
            }
        }

        public void Kill(bool complete = false)
        {
            if (!active)
            {
                return;
            }
            if (complete && !isComplete)
            {
                Complete();
                if (!active) return;
            }
            active = false;
            DOTween.tweens.Remove(this);
        }

        public void Complete()
        {
            if (!active || isComplete)
            {
                return;
            }
            if (!started) Begin();
            // This completes a tween with infinite loops as well; in DOTween, Complete has no
            // effect on such a tween.
            completedLoops = loops < 0 ? 0 : loops - 1;
            position = duration;
            isComplete = true;
            ApplyAndReport();
        }

        public void Pause()
        {
            isPlaying = false;
        }

        public void Restart(bool includeDelay = true)
        {
            if (!active) return;
            position = 0;
            completedLoops = 0;
            isComplete = false;
            isPlaying = true;
            if (includeDelay) delayElapsed = 0;
            if (started) Apply(0);
        }

        public bool IsActive()
        {
            return active;
        }

        public bool IsPlaying()
        {
            return active && isPlaying && !isComplete;
        }
    }

    public abstract partial class Tweener : Tween
    {
    }

    /// <summary>
    /// Tweens placed on one timeline; the sequence drives them, they no longer run by
    /// themselves.
    /// </summary>
    public sealed class Sequence : Tween
    {
        List<KeyValuePair<float, Tween>> items = new List<KeyValuePair<float, Tween>>();

        internal Sequence()
        {
            easeType = Ease.Linear;
        }

        public Sequence Insert(float atPosition, Tween t)
        {
            // There are no checks here. DOTween ignores a killed tween, a tween already in a
            // sequence and a sequence that has already started.
            DOTween.tweens.Remove(t);
            t.sequenceParent = this;
            items.Add(new KeyValuePair<float, Tween>(atPosition, t));
            if (atPosition + t.FullDuration > duration) duration = atPosition + t.FullDuration;
            return this;
        }

        public Sequence Append(Tween t)
        {
            return Insert(duration, t);
        }

        internal override void Startup()
        {
        }

        internal override void Apply(float loopPosition)
        {
            float pos = duration > 0 ? EasedFraction(loopPosition) * duration : loopPosition;
            foreach (var item in items) item.Value.Goto(pos - item.Key);
        }
    }
}
