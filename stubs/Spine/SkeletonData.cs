// Stand-in for the Spine runtime (spine-csharp): skeleton data holds the animations; a skeleton is an instance of it.
using System;
using System.Collections.Generic;

namespace Spine
{
    public class SkeletonData
    {
        public string name;
        public List<Animation> animations = new List<Animation>();

        /// <summary>Null when no animation has that name.</summary>
        public Animation FindAnimation(string animationName)
        {
            if (animationName == null) throw new ArgumentNullException("animationName");
            foreach (Animation a in animations)
                if (a.name == animationName) return a;
            return null;
        }
    }

    public class Skeleton
    {
        public SkeletonData data;

        public Skeleton(SkeletonData data)
        {
            if (data == null) throw new ArgumentNullException("data");
            this.data = data;
        }
    }

    /// <summary>A bone's world transform: x' = A*x + B*y + WorldX, y' = C*x + D*y + WorldY.</summary>
    public class Bone
    {
        public float A = 1, B, C, D = 1, WorldX, WorldY;
    }
}
