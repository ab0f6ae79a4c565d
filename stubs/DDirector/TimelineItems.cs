// Replacement for the DDirector sequencer core: the timeline item bases and their metadata.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DDirector
{
    public enum CutsceneItemGenre { GlobalItem, GlobalAction, GlobalEvent, GlobalTriggerItem, ActorAction, ActorEvent, ActionItem }

    /// <summary>None leaves an item's changes in place when the cutscene stops; ALL puts back what it cached.</summary>
    public enum RevertMode { None, ALL }

    [AttributeUsage(AttributeTargets.Class)]
    public class CutsceneItemAttribute : Attribute
    {
        public CutsceneItemAttribute(string category, string label, CutsceneItemGenre genre)
        {
        }
    }

    /// <summary>Tells the sequencer which track types a track group may hold and which item types a track may hold.</summary>
    public interface IDirectorClass
    {
        List<Type> GetAllowedTrackTypes(Type trackGroup);
        List<Type> GetAllowedItemTypes(Type timelineTrack);
    }

    /// <summary>Holds the game's IDirectorClass, installed at boot (GameMain, GameMain_CSharp); a Cutscene asks it
    /// which items to play.</summary>
    public static class DirectorRuntimeHelper
    {
        public static IDirectorClass DirectorClass { get; set; }
    }

    /// <summary>An item fires at firetime (seconds from the start of its cutscene).</summary>
    public abstract class TimelineItem : MonoBehaviour
    {
        public float firetime;

        public Cutscene Cutscene { get { return GetComponentInParent<Cutscene>(); } }

        public virtual void Initialize() { }
        public virtual void EditorPreUpdate() { }

        /// <summary>The actors of the enclosing track group.</summary>
        public List<Transform> GetActors()
        {
            TrackGroup group = GetComponentInParent<TrackGroup>();
            return group != null ? group.GetActors() : new List<Transform>();
        }

        /// <summary>The cutscene moved from from to to this frame; last is its final frame.</summary>
        internal abstract void Advance(float from, float to, float deltaTime, bool last);
        internal abstract void JumpTo(float from, float to);
        internal abstract void StopItem();

        internal bool Passed(float from, float to, bool last)
        {
            return firetime >= from && (firetime < to || last && firetime <= to);
        }
    }

    /// <summary>Event items fire once when the running time passes firetime.</summary>
    public abstract class TimelineEvent : TimelineItem
    {
        internal override void Advance(float from, float to, float deltaTime, bool last)
        {
            if (Passed(from, to, last)) Fire();
        }

        internal override void JumpTo(float from, float to)
        {
            if (to > from && Passed(from, to, false)) Fire();
        }

        internal abstract void Fire();
    }

    /// <summary>Action items run from firetime for duration: Trigger on entering, UpdateTime with the time
    /// inside the span, End on leaving it (also when one frame passes the whole span).</summary>
    public abstract class TimelineAction : TimelineItem
    {
        public float duration;
        [NonSerialized] int phase;

        public float Duration { get { return duration; } set { duration = value; } }
        public float EndTime { get { return firetime + duration; } }

        internal override void Advance(float from, float to, float deltaTime, bool last)
        {
            if (phase == 2 || to < firetime || to == firetime && !last) return;
            if (to >= EndTime)
            {
                phase = 2;
                OnEnd();
                return;
            }
            if (phase == 0)
            {
                phase = 1;
                OnTrigger();
            }
            OnUpdate(to - firetime, deltaTime);
        }

        internal override void JumpTo(float from, float to)
        {
            phase = to < firetime ? 0 : to >= EndTime ? 2 : 1;
            OnSetTime(to - firetime, to - from);
        }

        internal override void StopItem()
        {
            phase = 0;
            OnStop();
        }

        internal abstract void OnTrigger();
        internal abstract void OnUpdate(float time, float deltaTime);
        internal abstract void OnEnd();
        internal abstract void OnSetTime(float time, float deltaTime);
        internal abstract void OnStop();
    }

    public class DDirectorGlobalEvent : TimelineEvent
    {
        public virtual void Trigger() { }
        public virtual void Reverse() { }
        public virtual void Stop() { }

        internal override void Fire() { Trigger(); }
        internal override void StopItem() { Stop(); }
    }

    public class DDirectorActorEvent : TimelineEvent
    {
        public virtual void Trigger(GameObject actor) { }
        public virtual void Reverse(GameObject actor) { }

        internal override void Fire()
        {
            foreach (Transform actor in GetActors()) Trigger(actor.gameObject);
        }
        internal override void StopItem() { }
    }

    public class DDirectorGlobalAction : TimelineAction
    {
        public virtual void Trigger() { }
        public virtual void UpdateTime(float time, float deltaTime) { }
        public virtual void End() { }
        public virtual void SetTime(float time, float deltaTime) { }
        public virtual void Stop() { }
        public virtual void ReverseTrigger() { }
        public virtual void ReverseEnd() { }

        internal override void OnTrigger() { Trigger(); }
        internal override void OnUpdate(float time, float deltaTime) { UpdateTime(time, deltaTime); }
        internal override void OnEnd() { End(); }
        internal override void OnSetTime(float time, float deltaTime) { SetTime(time, deltaTime); }
        internal override void OnStop() { Stop(); }
    }

    public class DDirectorActorAction : TimelineAction
    {
        public virtual void Trigger(GameObject Actor) { }
        public virtual void UpdateTime(GameObject Actor, float time, float deltaTime) { }
        public virtual void End(GameObject Actor) { }
        public virtual void SetTime(GameObject Actor, float time, float deltaTime) { }
        public virtual void Stop(GameObject Actor) { }
        public virtual void ReverseTrigger(GameObject Actor) { }
        public virtual void ReverseEnd(GameObject Actor) { }

        internal override void OnTrigger() { foreach (Transform a in GetActors()) Trigger(a.gameObject); }
        internal override void OnUpdate(float time, float deltaTime) { foreach (Transform a in GetActors()) UpdateTime(a.gameObject, time, deltaTime); }
        internal override void OnEnd() { foreach (Transform a in GetActors()) End(a.gameObject); }
        internal override void OnSetTime(float time, float deltaTime) { foreach (Transform a in GetActors()) SetTime(a.gameObject, time, deltaTime); }
        internal override void OnStop() { foreach (Transform a in GetActors()) Stop(a.gameObject); }
    }
}
