/*
 * TimerInfo holds a timer's settings and state, while the DTimer singleton keeps the running
 * timers in a list. Start adds a timer to that list; Stop, clear and the last repeat remove it;
 * Update advances every listed timer each frame. Firing always goes through DoOnComp, which also
 * handles the stop on the last repeat.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Timers run from the frame loop. A started TimerInfo counts Left down by the frame time (scaled,
/// or unscaled when RealTime) times Speed; each time it runs out OnComp gets the repeat count and
/// Param, and Left starts again from Interval, until MaxRepeatNum fires (0 or less repeats forever)
/// or WhenFinish's condition holds.
/// </summary>
public class DTimer : MonoNewSingleton<DTimer>
{
    public class TimerInfo
    {
        public double Left;
        public double Interval;
        public object[] Param;
        public string EventName;
        public int RepeatNum;
        /// <summary>
        /// The default of 1 fires once and then stops. RepeatForever sets -1, which, like 0, never
        /// stops on count.
        /// </summary>
        public int MaxRepeatNum = 1;
        public bool RealTime;
        /// <summary>
        /// When several intervals pass within one frame, fire once for them all instead of once each.
        /// </summary>
        public bool CombMode;
        /// <summary>
        /// True until Start, and again after Stop or the last repeat; Update skips stopped timers.
        /// </summary>
        public bool IsStoped = true;
        public float Speed = 1f;
        public bool Pause;
        public Func<bool> _whenFinish;
        public Action<int, object[]> OnComp;
        public float LastTime;
        public int index;

        public TimerInfo()
        {
        }

        public TimerInfo(double interval, params object[] param)
        {
            Left = Interval = interval;
            Param = param;
        }

        public TimerInfo(double interval, Action<int, object[]> onComp, params object[] param) : this(interval, param)
        {
            OnComp = onComp;
        }

        public TimerInfo(double interval, int maxRepeatNum, params object[] param) : this(interval, param)
        {
            MaxRepeatNum = maxRepeatNum;
        }

        public TimerInfo(double interval, bool realTime, Action<int, object[]> onComp, params object[] param) : this(interval, onComp, param)
        {
            RealTime = realTime;
        }

        /// <summary>
        /// Left is the first delay: TimerInfo(0.5, 2.0, cb) fires about 0.5 s after Start, then
        /// about every 2 s.
        /// </summary>
        public TimerInfo(double left, double interval, Action<int, object[]> onComp, params object[] param) : this(interval, onComp, param)
        {
            Left = left;
        }

        public void clear()
        {
            Stop();
            OnComp = null;
            _whenFinish = null;
            Param = null;
        }

        public TimerInfo WhenFinish(Func<bool> produceEvent)
        {
            _whenFinish = produceEvent;
            return this;
        }

        public TimerInfo OnComplete(Action<int, object[]> cb)
        {
            OnComp = cb;
            return this;
        }

        public TimerInfo SetParams(params object[] ps)
        {
            Param = ps;
            return this;
        }

        public void RepeatForever()
        {
            MaxRepeatNum = -1;
        }

        public void Start()
        {
            // Start keeps Left and RepeatNum, so a stopped timer resumes where it was; ReStart
            // resets them first.
            MonoNewSingleton<DTimer>.Instance.StartTimer(this);
        }

        public void Stop()
        {
            MonoNewSingleton<DTimer>.Instance.RemoveTimer(this);
        }

        public void ReStart()
        {
            Left = Interval;
            RepeatNum = 0;
            Pause = false;
            Start();
        }

        public void SetSpeed(float speed)
        {
            Speed = speed;
        }

        public void SetPause(bool pause)
        {
            Pause = pause;
        }

        internal float Now()
        {
            return RealTime ? Time.realtimeSinceStartup : Time.time;
        }
    }

    private List<TimerInfo> timers = new List<TimerInfo>();
    private int nextIndex;

    public void StartTimer(TimerInfo timer)
    {
        // Starting a timer already in the list does not add it twice; it only clears IsStoped and
        // resets LastTime.
        if (!timers.Contains(timer))
        {
            timers.Add(timer);
            timer.index = ++nextIndex;
        }
        timer.IsStoped = false;
        timer.LastTime = timer.Now();
    }

    public void RemoveTimer(TimerInfo timer)
    {
        if (timer == null)
        {
            return;
        }
        timers.Remove(timer);
        timer.IsStoped = true;
    }

    public void Clear()
    {
        foreach (var timer in timers)
        {
            timer.IsStoped = true;
        }
        timers.Clear();
    }

    /// <summary>
    /// Fires the timer once now and stops it when that was its last repeat.
    /// </summary>
    public void DoOnComp(TimerInfo timer)
    {
        // Counted before the callback, so the first call gets 1, and a MaxRepeatNum of 3 stops the
        // timer right after the call that gets 3.
        timer.RepeatNum++;
        timer.LastTime = timer.Now();
        if (timer.OnComp != null)
        {
            timer.OnComp(timer.RepeatNum, timer.Param);
        }
        if (timer.MaxRepeatNum > 0 && timer.RepeatNum >= timer.MaxRepeatNum)
        {
            RemoveTimer(timer);
        }
    }

    void Update()
    {
        // A copy, so callbacks may start or stop timers during the loop. A timer removed earlier
        // in this frame is still visited but skipped as stopped.
        foreach (var timer in timers.ToArray())
        {
            if (timer.IsStoped || timer.Pause)
            {
                continue;
            }
            // Checked before time advances; when it holds, the timer stops without firing.
            if (timer._whenFinish != null && timer._whenFinish())
            {
                RemoveTimer(timer);
                continue;
            }
            timer.Left -= (timer.RealTime ? Time.unscaledDeltaTime : Time.deltaTime) * timer.Speed;
            // Catches up on missed intervals: with Interval 0.1 and Left at -0.25 it fires three
            // times and Left ends at 0.05, unless a firing stops the timer.
            while (timer.Left <= 0 && !timer.IsStoped)
            {
                DoOnComp(timer);
                timer.Left += timer.Interval;
                // && binds first. In CombMode one firing stands for all the passed intervals. An
                // Interval of 0 or less would otherwise loop forever, so Left starts over from a
                // full Interval.
                if (timer.CombMode && timer.Left <= 0 || timer.Interval <= 0)
                {
                    timer.Left = timer.Interval;
                    break;
                }
            }
        }
    }
}
