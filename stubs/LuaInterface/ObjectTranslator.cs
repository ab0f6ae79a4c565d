// Replacement for tolua's ObjectTranslator: the C# objects Lua holds, by userdata index; one object keeps one index.
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace LuaInterface
{
    public class ObjectTranslator
    {
        // Objects compare by reference; enum values by value, so one enum value is one userdata.
        class Identity : IEqualityComparer<object>
        {
            public new bool Equals(object a, object b) { return a is Enum ? a.Equals(b) : ReferenceEquals(a, b); }
            public int GetHashCode(object o) { return o is Enum ? o.GetHashCode() : RuntimeHelpers.GetHashCode(o); }
        }

        readonly LuaState state;
        readonly List<object> objects = new List<object>();
        readonly Stack<int> free = new Stack<int>();
        readonly Dictionary<object, int> backMap = new Dictionary<object, int>(new Identity());
        readonly List<KeyValuePair<int, float>> gcList = new List<KeyValuePair<int, float>>();

        internal ObjectTranslator(LuaState state) { this.state = state; }

        /// <summary>The translator of the live Lua state.</summary>
        public static ObjectTranslator Get()
        {
            return LuaState.mainState == null ? null : LuaState.mainState.translator;
        }

        internal int AddObject(object obj)
        {
            if (backMap.TryGetValue(obj, out int index)) return index;
            if (free.Count > 0)
            {
                index = free.Pop();
                objects[index] = obj;
            }
            else
            {
                index = objects.Count;
                objects.Add(obj);
            }
            backMap[obj] = index;
            return index;
        }

        internal object GetObject(int udata)
        {
            return udata >= 0 && udata < objects.Count ? objects[udata] : null;
        }

        /// <summary>Replaces a boxed value in place (a struct written back from a setter).</summary>
        internal void SetBack(int udata, object obj)
        {
            backMap.Remove(objects[udata]);
            objects[udata] = obj;
            backMap[obj] = udata;
        }

        public bool Getudata(object obj, out int udata)
        {
            return backMap.TryGetValue(obj, out udata);
        }

        internal void RemoveObject(int udata)
        {
            object obj = GetObject(udata);
            if (obj == null) return;
            backMap.Remove(obj);
            objects[udata] = null;
            free.Push(udata);
        }

        /// <summary>Releases the object of udata after time seconds, at the next collect after then.</summary>
        public void DelayDestroy(int udata, float time)
        {
            gcList.Add(new KeyValuePair<int, float>(udata, UnityEngine.Time.time + time));
        }

        internal void Collect()
        {
            float now = UnityEngine.Time.time;
            for (int i = gcList.Count - 1; i >= 0; i--)
            {
                if (gcList[i].Value > now) continue;
                state.KillUserData(gcList[i].Key);
                RemoveObject(gcList[i].Key);
                gcList.RemoveAt(i);
            }
        }
    }
}
