// Stand-in for UnityEngine.Random (Unity engine): a seeded pseudo-random source.
namespace UnityEngine
{
    public sealed partial class Random
    {
        static System.Random s_Random = new System.Random();
        static int s_Seed;

        public static int seed { get => s_Seed; set => InitState(value); }
        public static void InitState(int seed) { s_Seed = seed; s_Random = new System.Random(seed); }
        public static float Range(float min, float max) => min + (float)s_Random.NextDouble() * (max - min);
        // max is exclusive for ints, as in Unity; an empty range gives min.
        public static int Range(int min, int max) => max <= min ? min : s_Random.Next(min, max);
    }
}
