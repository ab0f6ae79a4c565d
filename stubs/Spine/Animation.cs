// Stand-in for the Spine runtime (spine-csharp): an animation is a name and a duration; no bones are posed.
namespace Spine
{
    public class Animation
    {
        public string name;
        public float duration;

        public Animation(string name, float duration)
        {
            this.name = name;
            this.duration = duration;
        }

        public string Name { get { return name; } }

        public override string ToString() { return name; }
    }
}
