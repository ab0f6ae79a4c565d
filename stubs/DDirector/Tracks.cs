// Replacement for the DDirector sequencer core: track groups bind the actors; tracks hold the items.
using System.Collections.Generic;
using UnityEngine;

namespace DDirector
{
    public class TrackGroup : MonoBehaviour
    {
        public virtual List<Transform> GetActors() { return new List<Transform>(); }
    }

    public class DirectorGroup : TrackGroup { }

    public class ActorTrackGroup : TrackGroup
    {
        public Transform Actor;

        public override List<Transform> GetActors()
        {
            List<Transform> actors = new List<Transform>();
            if (Actor) actors.Add(Actor);
            return actors;
        }
    }

    public class CharacterTrackGroup : ActorTrackGroup { }

    public class MultiActorTrackGroup : TrackGroup
    {
        public List<Transform> Actors = new List<Transform>();

        public override List<Transform> GetActors() { return Actors.FindAll(a => a); }
    }

    public class TimelineTrack : MonoBehaviour { }
    public class GlobalItemTrack : TimelineTrack { }
    public class AudioTrack : TimelineTrack { }
    public class ShotTrack : TimelineTrack { }
    public class DialogueTrack : TimelineTrack { }
    public class MecanimTrack : TimelineTrack { }
    public class TransformTrack : TimelineTrack { }
    public class ActorItemTrack : TimelineTrack { }
    public class CurveTrack : TimelineTrack { }
    public class MultiCurveTrack : TimelineTrack { }
}
