// Replacement for the DDirector sequencer core: a Cutscene plays the timeline items under it over time.
using System;
using System.Collections.Generic;
using DDirector.Helpers;
using UnityEngine;

namespace DDirector
{
    public class CutsceneEventArgs : EventArgs
    {
    }

    public delegate void CutsceneHandler(object sender, CutsceneEventArgs e);

    /// <summary>
    /// Play caches the revertable state of its items, initializes them, then each frame moves the running
    /// time on by deltaTime * playbackSpeed and fires the items it passes. At Duration, or on Stop, every
    /// item is stopped, the reverts their owners ask for are applied and CutsceneFinished is raised last.
    /// </summary>
    public class Cutscene : MonoBehaviour
    {
        enum State { Inactive, Playing, Paused }

        [SerializeField] float duration = 30f;
        public float playbackSpeed = 1f;

        [field: NonSerialized] public event CutsceneHandler CutsceneFinished;

        [NonSerialized] State state = State.Inactive;
        [NonSerialized] TimelineItem[] items = new TimelineItem[0];
        readonly List<RevertInfo> reverts = new List<RevertInfo>();
        [NonSerialized] int jumps;

        public float Duration { get { return duration; } set { duration = value; } }
        public float RunningTime { get; private set; }

        /// <summary>Finds the items under the cutscene, in hierarchy order, keeping those that the installed
        /// IDirectorClass allows on their track and the track in its group (all of them when none is installed).</summary>
        public void Optimize()
        {
            items = Array.FindAll(GetComponentsInChildren<TimelineItem>(), Allowed);
        }

        static bool Allowed(TimelineItem item)
        {
            IDirectorClass rules = DirectorRuntimeHelper.DirectorClass;
            if (rules == null) return true;
            TimelineTrack track = item.GetComponentInParent<TimelineTrack>();
            TrackGroup group = item.GetComponentInParent<TrackGroup>();
            return track != null && group != null && rules.GetAllowedTrackTypes(group.GetType()).Contains(track.GetType())
                && rules.GetAllowedItemTypes(track.GetType()).Contains(item.GetType());
        }

        /// <summary>Starts from the beginning, or resumes a paused cutscene.</summary>
        public void Play()
        {
            if (state == State.Paused) state = State.Playing;
            if (state == State.Playing) return;
            Optimize();
            reverts.Clear();
            foreach (TimelineItem item in items)
            {
                IRevertable revertable = item as IRevertable;
                if (revertable != null) reverts.AddRange(revertable.CacheState());
            }
            foreach (TimelineItem item in items) item.Initialize();
            RunningTime = 0;
            state = State.Playing;
        }

        public void Pause()
        {
            if (state == State.Playing) state = State.Paused;
        }

        /// <summary>Stops every item, applies the reverts and, when raiseFinished is set, raises CutsceneFinished.</summary>
        public void Stop(bool raiseFinished)
        {
            if (state == State.Inactive) return;
            state = State.Inactive;
            foreach (TimelineItem item in items)
                if (item) item.StopItem();
            // Later records are applied first, so a value cached twice ends at its earliest record.
            for (int i = reverts.Count - 1; i >= 0; i--)
            {
                IRevertable owner = reverts[i].MonoBehaviour as IRevertable;
                RevertMode mode = owner == null ? RevertMode.None : Application.isPlaying ? owner.RuntimeRevertMode : owner.EditorRevertMode;
                if (mode == RevertMode.ALL) reverts[i].Revert();
            }
            reverts.Clear();
            RunningTime = 0;
            if (raiseFinished && CutsceneFinished != null) CutsceneFinished(this, new CutsceneEventArgs());
        }

        /// <summary>Jumps to time: events between the old and the new time fire, and every action is set to it.
        /// Items may call it while they are being fired.</summary>
        public void SetRunningTime(float time)
        {
            float from = RunningTime;
            RunningTime = time;
            jumps++;
            foreach (TimelineItem item in items)
                if (item) item.JumpTo(from, time);
        }

        void Update()
        {
            if (state == State.Playing) UpdateCutscene(Time.deltaTime * playbackSpeed);
        }

        void UpdateCutscene(float deltaTime)
        {
            float from = RunningTime;
            bool last = from + deltaTime >= duration;
            float to = last ? duration : from + deltaTime;
            RunningTime = to;
            int jump = jumps;
            foreach (TimelineItem item in items)
            {
                if (item) item.Advance(from, to, deltaTime, last);
                // An item that skipped or stopped the cutscene ends this frame's pass.
                if (jump != jumps || state != State.Playing) return;
            }
            if (last) Stop(true);
        }
    }
}
