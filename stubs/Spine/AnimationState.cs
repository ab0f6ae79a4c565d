// Stand-in for the Spine runtime (spine-csharp): tracks of animation entries advanced by Update; entries are
// queued and mixed.
using System;
using System.Collections.Generic;

namespace Spine
{
    public class AnimationState
    {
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
            TrackEntry entry = new TrackEntry(Data.Find(animationName));
            SetCurrent(trackIndex, entry, GetCurrent(trackIndex));
            return entry;
        }

        /// <summary>Queues after the last entry of the track. A delay &lt;= 0 counts from the end of the
        /// previous entry's pass (less the mix); on an empty track the entry starts at once after the delay.</summary>
        public TrackEntry AddAnimation(int trackIndex, string animationName, bool loop, float delay)
        {
            TrackEntry entry = new TrackEntry(Data.Find(animationName));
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
                    if (current.MixTime >= current.MixDuration) current.MixingFrom = null;
                }
                current.TrackTime += d;
                // The next queued entry starts once the current one has played for its delay.
                TrackEntry next = current.Next;
                if (next != null && current.TrackTime >= next.Delay)
                {
                    float over = current.TrackTime - next.Delay;
                    next.Delay = 0;
                    SetCurrent(i, next, current);
                    next.TrackTime += over;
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
                from.MixingFrom = null;
                entry.MixDuration = MixOf(from, entry);
                if (entry.MixDuration > 0) entry.MixingFrom = from;
            }
        }

        float MixOf(TrackEntry from, TrackEntry to)
        {
            return bMix ? Data.GetMix(from.Animation, to.Animation) : 0;
        }
    }

    public class TrackEntry
    {
        internal TrackEntry(Animation animation)
        {
            Animation = animation;
        }

        public Animation Animation { get; private set; }
        public float Delay { get; set; }
        public float TrackTime { get; set; }
        public float TimeScale { get; set; } = 1;
        public float Alpha { get; set; } = 1;
        public float MixTime { get; set; }
        public float MixDuration { get; set; }
        public TrackEntry MixingFrom { get; internal set; }
        public TrackEntry Next { get; internal set; }

        public override string ToString() { return Animation.name; }
    }
}
