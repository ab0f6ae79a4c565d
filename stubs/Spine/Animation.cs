// Stand-in for the Spine runtime (spine-csharp): an animation is a name, a duration and its timed events; no bones are posed.
using System.Collections.Generic;

namespace Spine
{
    public class Animation
    {
        public string name;
        public float duration;
        /// <summary>Events keyed on this animation, sorted by time.</summary>
        public List<Event> events = new List<Event>();

        public Animation(string name, float duration)
        {
            this.name = name;
            this.duration = duration;
        }

        public string Name { get { return name; } }
        public float Duration { get { return duration; } set { duration = value; } }

        public override string ToString() { return name; }
    }

    public class EventData
    {
        public EventData(string name) { Name = name; }
        public string Name { get; private set; }
        public override string ToString() { return Name; }
    }

    public class Event
    {
        public Event(float time, EventData data)
        {
            Time = time;
            Data = data;
        }
        public EventData Data { get; private set; }
        public float Time { get; private set; }
        public override string ToString() { return Data.Name; }
    }
}
