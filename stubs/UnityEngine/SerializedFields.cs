// Stand-in for Unity's serializer (Unity engine): which fields Unity serializes, reading them from JSON,
// writing them to JSON, and the deep copy behind Instantiate.
// Project types follow Unity's rule: public or [SerializeField] instance fields, not [NonSerialized], of a
// serializable type (primitive, string, enum, UnityEngine.Object reference, array or List<T>, [Serializable] type).
// Stand-in components (this assembly) have every one of their own fields copied, so their state survives Instantiate.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text.Json;

namespace UnityEngine
{
    internal static partial class SerializedFields
    {
        static readonly Dictionary<Type, FieldInfo[]> s_Cache = new Dictionary<Type, FieldInfo[]>();
        static readonly object Skip = new object();

        internal static FieldInfo[] Of(Type type)
        {
            lock (s_Cache)
            {
                if (s_Cache.TryGetValue(type, out var fs)) return fs;
                var list = new List<FieldInfo>();
                for (var t = type; t != null && t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component) && t != typeof(Object) && t != typeof(object) && t != typeof(ValueType); t = t.BaseType)
                    foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        if (f.IsInitOnly || f.IsDefined(typeof(NonSerializedAttribute))) continue;
                        bool stub = t.Assembly == typeof(Object).Assembly && typeof(Object).IsAssignableFrom(t);
                        if (stub || ((f.IsPublic || f.IsDefined(typeof(SerializeField))) && IsSerializableType(f.FieldType))) list.Add(f);
                    }
                return s_Cache[type] = list.ToArray();
            }
        }

        internal static bool IsSerializableType(Type t)
        {
            if (t.IsPrimitive || t.IsEnum || t == typeof(string) || typeof(Object).IsAssignableFrom(t)) return true;
            if (t.IsArray) return t.GetArrayRank() == 1 && IsSerializableType(t.GetElementType());
            // Nested arrays and lists pass this check, whereas Unity's serializer leaves out
            // fields of jagged arrays or nested containers.
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) return IsSerializableType(t.GetGenericArguments()[0]);
            return t.IsSerializable && !typeof(Delegate).IsAssignableFrom(t) && !t.IsAbstract && !t.IsGenericType && !t.IsInterface;
        }

        // Like Unity, a type without a parameterless constructor is made without running one.
        static object New(Type t)
        {
            try { return Activator.CreateInstance(t, true); }
            catch (MissingMethodException) { return System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(t); }
        }

        static Type ElementType(Type t) => t.IsArray ? t.GetElementType() : t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>) ? t.GetGenericArguments()[0] : null;

        // ---- JSON -> value
        internal static object Read(JsonElement e, Type t, Func<JsonElement, Type, object> resolveObject)
        {
            if (e.ValueKind == JsonValueKind.Null || e.ValueKind == JsonValueKind.Undefined) return t.IsValueType ? Activator.CreateInstance(t) : null;
            if (t == typeof(string)) return e.ValueKind == JsonValueKind.String ? e.GetString() : e.GetRawText();
            if (t == typeof(bool)) return e.ValueKind == JsonValueKind.Number ? e.GetDouble() != 0 : e.GetBoolean();
            if (t.IsEnum) return e.ValueKind == JsonValueKind.String ? Enum.Parse(t, e.GetString(), true) : Enum.ToObject(t, e.GetInt64());
            if (t.IsPrimitive)
            {
                if (e.ValueKind == JsonValueKind.String) return Convert.ChangeType(e.GetString(), t, System.Globalization.CultureInfo.InvariantCulture);
                return e.TryGetInt64(out long l) && t != typeof(float) && t != typeof(double) ? Convert.ChangeType(l, t) : Convert.ChangeType(e.GetDouble(), t);
            }
            if (typeof(Object).IsAssignableFrom(t)) return resolveObject?.Invoke(e, t);
            var et = ElementType(t);
            if (et != null)
            {
                var items = e.ValueKind == JsonValueKind.Array ? e.EnumerateArray().Select(x => Read(x, et, resolveObject)).ToList() : new List<object>();
                if (t.IsArray) { var a = Array.CreateInstance(et, items.Count); for (int i = 0; i < items.Count; i++) a.SetValue(items[i], i); return a; }
                var list = (IList)Activator.CreateInstance(t);
                foreach (var x in items) list.Add(x);
                return list;
            }
            object obj = New(t);
            Fill(obj, e, resolveObject);
            return obj;
        }

        internal static void Fill(object target, JsonElement e, Func<JsonElement, Type, object> resolveObject)
        {
            if (e.ValueKind != JsonValueKind.Object) return;
            foreach (var f in Of(target.GetType()))
                if (e.TryGetProperty(f.Name, out var v)) f.SetValue(target, Read(v, f.FieldType, resolveObject));
        }

        // ---- value -> JSON
        internal static void Write(Utf8JsonWriter w, object v, Type t)
        {
            // A null field of a serializable class is written as null here; Unity's serializer
            // writes a default instance of that class instead.
            if (v == null) { if (t == typeof(string)) w.WriteStringValue(""); else w.WriteNullValue(); return; }
            switch (v)
            {
                case string s: w.WriteStringValue(s); return;
                case bool b: w.WriteBooleanValue(b); return;
                case float f: w.WriteNumberValue(f); return;
                case double d: w.WriteNumberValue(d); return;
                case Enum _: w.WriteNumberValue(Convert.ToInt64(v)); return;
                case Object o: w.WriteStartObject(); w.WriteNumber("instanceID", o.GetInstanceID()); w.WriteEndObject(); return;
            }
            if (t.IsPrimitive) { w.WriteNumberValue(Convert.ToDecimal(v)); return; }
            var et = ElementType(t);
            if (et != null)
            {
                w.WriteStartArray();
                foreach (var x in (IEnumerable)v) Write(w, x, et);
                w.WriteEndArray();
                return;
            }
            w.WriteStartObject();
            foreach (var f in Of(v.GetType())) { w.WritePropertyName(f.Name); Write(w, f.GetValue(v), f.FieldType); }
            w.WriteEndObject();
        }

        // ---- Instantiate
        internal static GameObject CloneTree(GameObject src, Dictionary<Object, Object> map)
        {
            var root = CloneObjects(src, null, map);
            foreach (var pair in map.ToArray())
                if (pair.Key is Component sc && !(sc is Transform)) CopyFields(sc, pair.Value, map);
            return root;
        }

        static GameObject CloneObjects(GameObject src, Transform parent, Dictionary<Object, Object> map)
        {
            var go = new GameObject(src.name, false, src.transform is RectTransform ? new[] { typeof(RectTransform) } : new Type[0]);
            go.m_ActiveInHierarchy = false;
            go.m_ActiveSelf = src.m_ActiveSelf;
            go.layer = src.layer; go.tag = src.tag;
            map[src] = go; map[src.transform] = go.transform;
            if (parent != null) go.transform.SetParent(parent, false, false);
            var st = src.transform; var t = go.transform;
            t.m_LocalPosition = st.m_LocalPosition; t.m_LocalRotation = st.m_LocalRotation; t.m_LocalScale = st.m_LocalScale;
            if (st is RectTransform srt) ((RectTransform)t).CopyRect(srt);
            foreach (var c in src.m_Components)
            {
                if (c is Transform || c.m_Destroyed) continue;
                var nc = (Component)Activator.CreateInstance(c.GetType(), true);
                if (c is Behaviour b) ((Behaviour)nc).m_Enabled = b.m_Enabled;
                map[c] = nc;
                go.AttachComponent(nc);
                if (nc is MonoBehaviour mb) EngineHost.Register(mb);
            }
            foreach (var ch in st.m_Children.ToArray()) CloneObjects(ch.gameObject, t, map);
            return go;
        }

        static void CopyFields(object from, object to, Dictionary<Object, Object> map)
        {
            foreach (var f in Of(from.GetType()))
            {
                object v = CloneValue(f.GetValue(from), f.FieldType, map);
                if (v != Skip) f.SetValue(to, v);
            }
        }

        static object CloneValue(object v, Type t, Dictionary<Object, Object> map)
        {
            // Null is kept as null, whereas Unity's Instantiate gives the clone a new default
            // instance for a null serializable class field and an empty string for a null string.
            if (v == null) return null;
            if (v is Object o) return map.TryGetValue(o, out var m) ? m : o;
            var vt = v.GetType();
            if (vt.IsPrimitive || vt.IsEnum || v is string) return v;
            if (!IsSerializableType(vt)) return vt.IsValueType ? v : Skip;
            var et = ElementType(vt);
            if (vt.IsArray)
            {
                var a = (Array)v; var r = Array.CreateInstance(et, a.Length);
                for (int i = 0; i < a.Length; i++) { var x = CloneValue(a.GetValue(i), et, map); r.SetValue(x == Skip ? null : x, i); }
                return r;
            }
            if (et != null)
            {
                var r = (IList)Activator.CreateInstance(vt);
                foreach (var x in (IList)v) { var c = CloneValue(x, et, map); r.Add(c == Skip ? null : c); }
                return r;
            }
            object copy = vt.IsValueType ? v : New(vt);
            CopyFields(v, copy, map);
            return copy;
        }
    }
}
