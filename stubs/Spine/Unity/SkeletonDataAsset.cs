// Stand-in for the Spine runtime (spine-unity): reads the "animations" of a Spine JSON export; an animation
// lasts until its last key.
using System.Collections.Generic;
using System.Text.Json;
using UnityEngine;

namespace Spine.Unity
{
    public class SkeletonDataAsset : ScriptableObject
    {
        public TextAsset skeletonJSON;
        public float defaultMix;

        [System.NonSerialized] SkeletonData skeletonData;
        [System.NonSerialized] AnimationStateData stateData;

        public SkeletonData GetSkeletonData(bool quiet)
        {
            if (skeletonData != null) return skeletonData;
            if (skeletonJSON == null)
            {
                if (!quiet) Debug.LogError("Missing SkeletonData asset: " + name);
                return null;
            }
            // Reads only the animation names and their lengths, while spine-unity parses the whole
            // skeleton through SkeletonJson or SkeletonBinary with its atlases.
            SkeletonData data = new SkeletonData { name = name };
            using (JsonDocument doc = JsonDocument.Parse(skeletonJSON.text))
            {
                JsonElement animations;
                if (doc.RootElement.TryGetProperty("animations", out animations))
                {
                    foreach (JsonProperty a in animations.EnumerateObject())
                    {
                        data.animations.Add(new Animation(a.Name, LastKeyTime(a.Value)));
                    }
                }
            }
            skeletonData = data;
            return data;
        }

        public AnimationStateData GetAnimationStateData()
        {
            if (stateData != null) return stateData;
            SkeletonData data = GetSkeletonData(false);
            if (data == null) return null;
            // Sets only DefaultMix, while spine-unity also adds the per-pair mixes from its
            // fromAnimation, toAnimation and duration arrays.
            stateData = new AnimationStateData(data) { DefaultMix = defaultMix };
            return stateData;
        }

        static float Time(JsonElement key)
        {
            JsonElement t;
            return key.TryGetProperty("time", out t) ? t.GetSingle() : 0;
        }

        static float LastKeyTime(JsonElement e)
        {
            float max = 0;
            if (e.ValueKind == JsonValueKind.Object)
            {
                max = Time(e);
                foreach (JsonProperty p in e.EnumerateObject()) max = Mathf.Max(max, LastKeyTime(p.Value));
            }
            else if (e.ValueKind == JsonValueKind.Array)
            {
                foreach (JsonElement item in e.EnumerateArray()) max = Mathf.Max(max, LastKeyTime(item));
            }
            return max;
        }
    }
}
