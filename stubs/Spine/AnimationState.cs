// Stand-in for the Spine runtime (spine-csharp): tracks of animation entries advanced by Update; entries are
// queued, mixed and raise Start, Event, Complete and End at their time.
using System;
using System.Collections.Generic;

namespace Spine
{
    public class AnimationState
    {
        public delegate void TrackEntryDelegate(TrackEntry trackEntry);
        public delegate void TrackEntryEventDelegate(TrackEntry trackEntry, Event e);

        public event TrackEntryDelegate Start, End, Complete;
        public event TrackEntryEventDelegate Event;

        readonly List<TrackEntry> tracks = new List<TrackEntry>();

        /// <summary>False switches animations at once, with no mix from the previous one.</summary>
        public bool bMix = true;
        public float TimeScale = 1;

        public AnimationState(AnimationStateData data)
        {
            if (data == null) throw new ArgumentNullException("data");
            Data = data;
        }

        public AnimationStateData Data { get; private set; }

        public TrackEntry GetCurrent(int trackIndex)
        {
            return trackIndex >= 0 && trackIndex < tracks.Count ? tracks[trackIndex] : null;
        }

        /// <summary>Replaces the track's current entry and drops what was queued after it.</summary>
        public TrackEntry SetAnimation(int trackIndex, string animationName, bool loop)
        {
            TrackEntry entry = new TrackEntry(trackIndex, Data.Find(animationName), loop);
            SetCurrent(trackIndex, entry, GetCurrent(trackIndex));
            return entry;
        }

        /// <summary>Queues after the last entry of the track. A delay &lt;= 0 counts from the end of the
        /// previous entry's pass (less the mix); on an empty track the entry starts at once after the delay.</summary>
        public TrackEntry AddAnimation(int trackIndex, string animationName, bool loop, float delay)
        {
            TrackEntry entry = new TrackEntry(trackIndex, Data.Find(animationName), loop);
            TrackEntry last = GetCurrent(trackIndex);
            if (last == null)
            {
                entry.Delay = Math.Max(delay, 0);
                SetCurrent(trackIndex, entry, null);
                return entry;
            }
            while (last.Next != null) last = last.Next;
            if (delay <= 0)
                delay = Math.Max(delay + last.Animation.duration - MixOf(last, entry), 0);
            entry.Delay = delay;
            last.Next = entry;
            return entry;
        }

        public void ClearTrack(int trackIndex)
        {
            TrackEntry current = GetCurrent(trackIndex);
            if (current == null) return;
            tracks[trackIndex] = null;
            if (current.MixingFrom != null) FireEnd(current.MixingFrom);
            FireEnd(current);
        }

        public void Update(float delta)
        {
            delta *= TimeScale;
            for (int i = 0; i < tracks.Count; i++)
            {
                TrackEntry current = tracks[i];
                if (current == null) continue;
                float d = delta * current.TimeScale;
                if (current.Delay > 0)
                {
                    current.Delay -= d;
                    if (current.Delay > 0) continue;
                    d = -current.Delay;
                    current.Delay = 0;
                }
                if (current.MixingFrom != null)
                {
                    current.MixTime += d;
                    if (current.MixTime >= current.MixDuration)
                    {
                        TrackEntry from = current.MixingFrom;
                        current.MixingFrom = null;
                        FireEnd(from);
                        if (tracks[i] != current) continue;
                    }
                }
                Advance(current, d);
                // The next queued entry starts once the current one has played for its delay.
                TrackEntry next = current.Next;
                if (tracks[i] == current && next != null && current.TrackTime >= next.Delay)
                {
                    float over = current.TrackTime - next.Delay;
                    next.Delay = 0;
                    SetCurrent(i, next, current);
                    if (tracks[i] == next) Advance(next, over);
                }
            }
        }

        void SetCurrent(int index, TrackEntry entry, TrackEntry from)
        {
            while (tracks.Count <= index) tracks.Add(null);
            tracks[index] = entry;
            if (from != null)
            {
                from.Next = null;
                if (from.MixingFrom != null)
                {
                    TrackEntry older = from.MixingFrom;
                    from.MixingFrom = null;
                    FireEnd(older);
                }
                entry.MixDuration = MixOf(from, entry);
                if (entry.MixDuration > 0) entry.MixingFrom = from;
                else FireEnd(from);
            }
            entry.OnStart();
            if (Start != null) Start(entry);
        }

        float MixOf(TrackEntry from, TrackEntry to)
        {
            return bMix ? Data.GetMix(from.Animation, to.Animation) : 0;
        }

        /// <summary>Moves the entry on by delta, raising the events and completions it passes.</summary>
        void Advance(TrackEntry entry, float delta)
        {
            float duration = entry.Animation.duration;
            float last = entry.TrackTime;
            float now = last + delta;
            entry.TrackTime = now;
            if (duration <= 0)
            {
                if (last <= 0 && now > 0) FireComplete(entry);
                return;
            }
            if (!entry.Loop)
            {
                if (last >= duration) return;
                FireEvents(entry, last, Math.Min(now, duration), now >= duration);
                if (now >= duration) FireComplete(entry);
                return;
            }
            int pass = (int)(last / duration);
            float passStart = pass * duration;
            float t = last;
            while (true)
            {
                float passEnd = passStart + duration;
                FireEvents(entry, t - passStart, Math.Min(now, passEnd) - passStart, false);
                if (now < passEnd || GetCurrent(entry.TrackIndex) != entry) return;
                FireComplete(entry);
                if (GetCurrent(entry.TrackIndex) != entry) return;
                t = passStart = passEnd;
            }
        }

        /// <summary>Events with from &lt;= time &lt; to; an event at the very end counts when the end is reached.</summary>
        void FireEvents(TrackEntry entry, float from, float to, bool includeEnd)
        {
            foreach (Event e in entry.Animation.events.ToArray())
            {
                if (e.Time >= from && (e.Time < to || includeEnd && e.Time <= to))
                {
                    entry.OnEvent(e);
                    if (Event != null) Event(entry, e);
                }
            }
        }

        void FireComplete(TrackEntry entry)
        {
            entry.OnComplete();
            if (Complete != null) Complete(entry);
        }

        void FireEnd(TrackEntry entry)
        {
            entry.OnEnd();
            if (End != null) End(entry);
        }
    }

    public class TrackEntry
    {
        public event AnimationState.TrackEntryDelegate Start, End, Complete;
        public event AnimationState.TrackEntryEventDelegate Event;

        internal TrackEntry(int trackIndex, Animation animation, bool loop)
        {
            TrackIndex = trackIndex;
            Animation = animation;
            Loop = loop;
        }

        public int TrackIndex { get; private set; }
        public Animation Animation { get; private set; }
        public bool Loop { get; set; }
        public float Delay { get; set; }
        public float TrackTime { get; set; }
        public float TimeScale { get; set; } = 1;
        public float Alpha { get; set; } = 1;
        public float MixTime { get; set; }
        public float MixDuration { get; set; }
        public TrackEntry MixingFrom { get; internal set; }
        public TrackEntry Next { get; internal set; }

        /// <summary>The time within the animation: wraps when looping, holds at the end otherwise.</summary>
        public float AnimationTime
        {
            get
            {
                float duration = Animation.duration;
                if (duration <= 0) return 0;
                return Loop ? TrackTime % duration : Math.Min(TrackTime, duration);
            }
        }

        public bool IsComplete { get { return TrackTime >= Animation.duration; } }

        internal void OnStart() { if (Start != null) Start(this); }
        internal void OnEnd() { if (End != null) End(this); }
        internal void OnComplete() { if (Complete != null) Complete(this); }
        internal void OnEvent(Event e) { if (Event != null) Event(this, e); }

        public override string ToString() { return Animation.name; }
    }
}
