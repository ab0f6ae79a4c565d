// Replacement for DOTween (Demigiant): the plugins that turn start, end and eased position into a value.
using System;
using System.Collections.Generic;
using System.Text;
using DG.Tweening.Core;
using DG.Tweening.Plugins.Core;
using DG.Tweening.Plugins.Core.PathCore;
using DG.Tweening.Plugins.Options;
using UnityEngine;

namespace DG.Tweening.Plugins.Core
{
    public abstract class ABSTweenPlugin<T1, T2, TPlugOptions> where TPlugOptions : struct
    {
        /// <summary>
        /// The start value, from the value the getter reads when the tween starts.
        /// </summary>
        public abstract T2 ConvertToStartValue(TweenerCore<T1, T2, TPlugOptions> t, T1 value);

        /// <summary>
        /// The value at eased fraction f; elapsed is the seconds into the current loop.
        /// </summary>
        public abstract T1 Evaluate(TweenerCore<T1, T2, TPlugOptions> t, float f, float elapsed);
    }
}

namespace DG.Tweening.Plugins.Options
{
    public struct FloatOptions { public bool snapping; }
    public struct VectorOptions { public bool snapping; }
    public struct ColorOptions { }
    public struct StringOptions { public bool richTextEnabled; }
    public struct PathOptions { }
}

namespace DG.Tweening.Plugins.Core.PathCore
{
    /// <summary>
    /// Waypoints walked by distance (Linear) or through a Catmull-Rom curve, one span per segment.
    /// </summary>
    public class Path
    {
        public PathType type;
        public Vector3[] wps;

        public Path(PathType type, Vector3[] waypoints)
        {
            this.type = type;
            wps = waypoints;
        }

        public Vector3 GetPoint(float f)
        {
            int n = wps.Length - 1;
            if (n <= 0) return wps.Length == 0 ? Vector3.zero : wps[0];
            if (f <= 0) return wps[0];
            if (f >= 1) return wps[n];
            if (type == PathType.CatmullRom)
            {
                // Each segment gets an equal share of f whatever its length, so speed changes
                // along a curved path, while DOTween moves along its paths at an even speed by
                // distance.
                float s = f * n;
                int i = Mathf.Min((int)s, n - 1);
                float u = s - i;
                Vector3 p0 = wps[Mathf.Max(i - 1, 0)], p1 = wps[i], p2 = wps[i + 1], p3 = wps[Mathf.Min(i + 2, n)];
                return 0.5f * (2 * p1 + (p2 - p0) * u + (2 * p0 - 5 * p1 + 4 * p2 - p3) * (u * u) + (3 * p1 - p0 - 3 * p2 + p3) * (u * u * u));
            }
            float total = 0;
            for (int i = 0; i < n; i++) total += Vector3.Distance(wps[i], wps[i + 1]);
            float d = f * total;
            for (int i = 0; i < n; i++)
            {
                float len = Vector3.Distance(wps[i], wps[i + 1]);
                if (d <= len && len > 0) return Vector3.Lerp(wps[i], wps[i + 1], d / len);
                d -= len;
            }
            return wps[n];
        }
    }
}

namespace DG.Tweening.Plugins
{
    public class FloatPlugin : ABSTweenPlugin<float, float, FloatOptions>
    {
        internal static readonly FloatPlugin Instance = new FloatPlugin();

        public override float ConvertToStartValue(TweenerCore<float, float, FloatOptions> t, float value) { return value; }

        public override float Evaluate(TweenerCore<float, float, FloatOptions> t, float f, float elapsed)
        {
            float v = t.startValue + (t.endValue - t.startValue) * f;
            return t.plugOptions.snapping ? Mathf.Round(v) : v;
        }
    }

    public class Vector2Plugin : ABSTweenPlugin<Vector2, Vector2, VectorOptions>
    {
        internal static readonly Vector2Plugin Instance = new Vector2Plugin();

        public override Vector2 ConvertToStartValue(TweenerCore<Vector2, Vector2, VectorOptions> t, Vector2 value) { return value; }

        public override Vector2 Evaluate(TweenerCore<Vector2, Vector2, VectorOptions> t, float f, float elapsed)
        {
            Vector2 v = t.startValue + (t.endValue - t.startValue) * f;
            return t.plugOptions.snapping ? new Vector2(Mathf.Round(v.x), Mathf.Round(v.y)) : v;
        }
    }

    public class Vector3Plugin : ABSTweenPlugin<Vector3, Vector3, VectorOptions>
    {
        internal static readonly Vector3Plugin Instance = new Vector3Plugin();

        public override Vector3 ConvertToStartValue(TweenerCore<Vector3, Vector3, VectorOptions> t, Vector3 value) { return value; }

        public override Vector3 Evaluate(TweenerCore<Vector3, Vector3, VectorOptions> t, float f, float elapsed)
        {
            Vector3 v = t.startValue + (t.endValue - t.startValue) * f;
            return t.plugOptions.snapping ? new Vector3(Mathf.Round(v.x), Mathf.Round(v.y), Mathf.Round(v.z)) : v;
        }
    }

    public class ColorPlugin : ABSTweenPlugin<Color, Color, ColorOptions>
    {
        internal static readonly ColorPlugin Instance = new ColorPlugin();

        public override Color ConvertToStartValue(TweenerCore<Color, Color, ColorOptions> t, Color value) { return value; }

        public override Color Evaluate(TweenerCore<Color, Color, ColorOptions> t, float f, float elapsed)
        {
            return t.startValue + (t.endValue - t.startValue) * f;
        }
    }

    /// <summary>
    /// Typewriter: the end text appears character by character over the start text; with rich text
    /// on, tags are copied whole and take no time.
    /// </summary>
    public class StringPlugin : ABSTweenPlugin<string, string, StringOptions>
    {
        internal static readonly StringPlugin Instance = new StringPlugin();

        public override string ConvertToStartValue(TweenerCore<string, string, StringOptions> t, string value) { return value ?? ""; }

        public override string Evaluate(TweenerCore<string, string, StringOptions> t, float f, float elapsed)
        {
            string end = t.endValue ?? "";
            bool rich = t.plugOptions.richTextEnabled;
            int visible = 0;
            for (int i = 0; i < end.Length; i++)
            {
                int close = rich && end[i] == '<' ? end.IndexOf('>', i) : -1;
                if (close > 0) i = close;
                else visible++;
            }
            int n = (int)Math.Round(visible * f);
            var sb = new StringBuilder();
            int shown = 0;
            for (int i = 0; i < end.Length; i++)
            {
                int close = rich && end[i] == '<' ? end.IndexOf('>', i) : -1;
                if (close > 0)
                {
                    sb.Append(end, i, close - i + 1);
                    i = close;
                }
                else if (shown < n)
                {
                    sb.Append(end[i]);
                    shown++;
                }
                else break;
            }
            if (t.startValue.Length > n) sb.Append(t.startValue, n, t.startValue.Length - n);
            return sb.ToString();
        }
    }

    public class PathPlugin : ABSTweenPlugin<Vector3, Path, PathOptions>
    {
        static readonly PathPlugin instance = new PathPlugin();

        public static PathPlugin Get() { return instance; }

        /// <summary>
        /// The path runs from where the target is when the tween starts through the waypoints.
        /// </summary>
        public override Path ConvertToStartValue(TweenerCore<Vector3, Path, PathOptions> t, Vector3 value)
        {
            var wps = new List<Vector3> { value };
            wps.AddRange(t.endValue.wps);
            return new Path(t.endValue.type, wps.ToArray());
        }

        public override Vector3 Evaluate(TweenerCore<Vector3, Path, PathOptions> t, float f, float elapsed)
        {
            return t.startValue.GetPoint(f);
        }
    }
}
