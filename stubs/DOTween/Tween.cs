// Replacement for DOTween (Demigiant): tweens that interpolate, ease, loop and call back on the engine stand-in's frame loop.
using System.Collections.Generic;
using DG.Tweening.Core;
using DG.Tweening.Core.Easing;

namespace DG.Tweening
{
    public delegate void TweenCallback();
    public delegate void TweenCallback<in T>(T value);

    public enum LoopType { Restart, Yoyo }

    /// <summary>
    /// A timed change: waits its delay, then runs its duration once per loop (Yoyo loops run back),
    /// applying the eased position each update; completes, calls back and (autoKill) goes away.
    /// </summary>
    public abstract class Tween
    {
        public object target;
        public object id;
        public float timeScale = 1f;
        public TweenCallback onComplete, onPlay, onUpdate, onStepComplete, onKill, onStart;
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
                    if (onStepComplete != null) onStepComplete();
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
            if (onStart != null) onStart();
            if (onPlay != null) onPlay();
        }

        void ApplyAndReport()
        {
            bool back = loopType == LoopType.Yoyo && completedLoops % 2 == 1;
            Apply(back ? duration - position : position);
            if (onUpdate != null) onUpdate();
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
            if (onKill != null) onKill();
        }

        public void Complete()
        {
            if (!active || isComplete)
            {
                return;
            }
            if (!started) Begin();
            completedLoops = loops < 0 ? 0 : loops - 1;
            position = duration;
            isComplete = true;
            ApplyAndReport();
        }

        public void Pause()
        {
            isPlaying = false;
        }

        public void Play()
        {
            if (active && !isPlaying && !isComplete)
            {
                isPlaying = true;
                if (started && onPlay != null) onPlay();
            }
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

        public bool IsComplete()
        {
            return isComplete;
        }

        public float Duration(bool includeLoops = true)
        {
            return includeLoops ? duration * (loops < 0 ? 1 : loops) : duration;
        }
    }

    public abstract partial class Tweener : Tween
    {
    }

    /// <summary>
    /// Tweens and callbacks placed on one timeline; the sequence drives them, they no longer run by
    /// themselves.
    /// </summary>
    public sealed class Sequence : Tween
    {
        List<KeyValuePair<float, Tween>> items = new List<KeyValuePair<float, Tween>>();
        List<KeyValuePair<float, TweenCallback>> callbacks = new List<KeyValuePair<float, TweenCallback>>();
        float lastStart, lastPosition = -1;

        internal Sequence()
        {
            easeType = Ease.Linear;
        }

        public Sequence Insert(float atPosition, Tween t)
        {
            DOTween.tweens.Remove(t);
            t.sequenceParent = this;
            items.Add(new KeyValuePair<float, Tween>(atPosition, t));
            lastStart = atPosition;
            if (atPosition + t.FullDuration > duration) duration = atPosition + t.FullDuration;
            return this;
        }

        public Sequence Append(Tween t)
        {
            return Insert(duration, t);
        }

        public Sequence Join(Tween t)
        {
            return Insert(lastStart, t);
        }

        public Sequence AppendInterval(float interval)
        {
            duration += interval;
            return this;
        }

        public Sequence InsertCallback(float atPosition, TweenCallback callback)
        {
            callbacks.Add(new KeyValuePair<float, TweenCallback>(atPosition, callback));
            if (atPosition > duration) duration = atPosition;
            return this;
        }

        public Sequence AppendCallback(TweenCallback callback)
        {
            return InsertCallback(duration, callback);
        }

        internal override void Startup()
        {
        }

        internal override void Apply(float loopPosition)
        {
            float pos = duration > 0 ? EasedFraction(loopPosition) * duration : loopPosition;
            if (pos < lastPosition && loopType == LoopType.Restart) lastPosition = -1;
            foreach (var item in items) item.Value.Goto(pos - item.Key);
            foreach (var cb in callbacks)
            {
                if (cb.Key > lastPosition && cb.Key <= pos && cb.Value != null) cb.Value();
            }
            lastPosition = pos;
        }
    }
}
