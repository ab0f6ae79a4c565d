// Replacement for tolua's ToLua and TypeChecker: values between the Lua stack and C#. A C# object becomes a userdata
// whose metatable is its class table; Vector2/3/4, Color and Quaternion become tables with their fields.
using System;
using System.Collections;
using System.Runtime.InteropServices;
using UnityEngine;

namespace LuaInterface
{
    public static class ToLua
    {
        static ObjectTranslator Translator(IntPtr L) { return LuaState.Get(L).translator; }

        /// <summary>The object index a userdata of ours holds, else -1.</summary>
        internal static int GetUData(IntPtr L, int idx)
        {
            if (LuaDLL.lua_type(L, idx) != LuaTypes.LUA_TUSERDATA || LuaDLL.lua_rawlen(L, idx) != 4) return -1;
            return Marshal.ReadInt32(LuaDLL.lua_touserdata(L, idx));
        }

        #region push
        public static void Push(IntPtr L, object o)
        {
            switch (o)
            {
                case null: LuaDLL.lua_pushnil(L); break;
                case string s: LuaDLL.lua_pushstring(L, s); break;
                case bool b: LuaDLL.lua_pushboolean(L, b); break;
                case double d: LuaDLL.lua_pushnumber(L, d); break;
                case float f: LuaDLL.lua_pushnumber(L, f); break;
                case decimal m: LuaDLL.lua_pushnumber(L, (double)m); break;
                case Enum e: PushObject(L, e); break;
                case char c: LuaDLL.lua_pushinteger(L, c); break;
                case ulong u: LuaDLL.lua_pushinteger(L, (long)u); break;
                case IConvertible ic when o.GetType().IsPrimitive: LuaDLL.lua_pushinteger(L, ic.ToInt64(null)); break;
                case LuaBaseRef r: Push(L, r); break;
                case LuaByteBuffer bb: LuaDLL.tolua_pushlstring(L, bb.buffer, bb.buffer.Length); break;
                case UnityEngine.Object uo: Push(L, uo); break;
                case Vector3 v3: Push(L, v3); break;
                case Vector2 v2: Push(L, v2); break;
                case Vector4 v4: Push(L, v4); break;
                case Color col: Push(L, col); break;
                case Quaternion q: Push(L, q); break;
                default: PushObject(L, o); break;
            }
        }

        public static void PushObject(IntPtr L, object o)
        {
            if (o == null) { LuaDLL.lua_pushnil(L); return; }
            LuaState state = LuaState.Get(L);
            state.PushUserData(L, state.translator.AddObject(o), o.GetType());
        }

        public static void Push(IntPtr L, UnityEngine.Object o)
        {
            if (o == null) LuaDLL.lua_pushnil(L);
            else PushObject(L, o);
        }

        public static void Push(IntPtr L, LuaBaseRef r)
        {
            if (r == null) LuaDLL.lua_pushnil(L);
            else r.PushRef(L);
        }

        public static void Push(IntPtr L, string s) { LuaDLL.lua_pushstring(L, s); }
        public static void Push(IntPtr L, Enum e) { PushObject(L, e); }
        public static void Push(IntPtr L, Delegate d) { PushObject(L, d); }
        public static void Push(IntPtr L, Array a) { PushObject(L, a); }
        public static void Push(IntPtr L, IEnumerator e) { PushObject(L, e); }
        public static void Push(IntPtr L, EventObject ev) { PushObject(L, ev); }
        /// <summary>
        /// These tables get no metatable in this stub, unlike tolua, which builds Vector2/3/4,
        /// Quaternion and Color values through its Lua-side classes, so the methods and operators
        /// of those classes are not on them here.
        /// </summary>
        public static void Push(IntPtr L, Vector2 v) { PushFields(L, "x", v.x, "y", v.y); }
        public static void Push(IntPtr L, Vector3 v) { PushFields(L, "x", v.x, "y", v.y, "z", v.z); }
        public static void Push(IntPtr L, Vector4 v) { PushFields(L, "x", v.x, "y", v.y, "z", v.z, "w", v.w); }
        public static void Push(IntPtr L, Quaternion q) { PushFields(L, "x", q.x, "y", q.y, "z", q.z, "w", q.w); }
        public static void Push(IntPtr L, Color c) { PushFields(L, "r", c.r, "g", c.g, "b", c.b, "a", c.a); }
        public static void PushValue(IntPtr L, ValueType v) { Push(L, (object)v); }

        static void PushFields(IntPtr L, params object[] kv)
        {
            LuaDLL.lua_createtable(L, 0, kv.Length / 2);
            for (int i = 0; i < kv.Length; i += 2)
            {
                LuaDLL.lua_pushnumber(L, (float)kv[i + 1]);
                LuaDLL.lua_setfield(L, -2, (string)kv[i]);
            }
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int op_ToString(IntPtr L)
        {
            try
            {
                object obj = ToObject(L, 1);
                LuaDLL.lua_pushstring(L, obj != null ? obj.ToString() : "null");
                return 1;
            }
            catch (Exception e) { return LuaDLL.toluaL_exception(L, e); }
        }
        #endregion

        #region read
        public static object ToObject(IntPtr L, int idx)
        {
            int udata = GetUData(L, idx);
            return udata < 0 ? null : Translator(L).GetObject(udata);
        }

        public static object ToVarObject(IntPtr L, int idx)
        {
            switch (LuaDLL.lua_type(L, idx))
            {
                case LuaTypes.LUA_TNUMBER: return LuaDLL.lua_tonumber(L, idx);
                case LuaTypes.LUA_TSTRING: return LuaDLL.lua_tostring(L, idx);
                case LuaTypes.LUA_TBOOLEAN: return LuaDLL.lua_toboolean(L, idx) != 0;
                // Every table becomes a LuaTable in this stub, unlike tolua, which turns a table
                // of its Lua-side Vector3, Quaternion or Color classes back into the Unity value.
                case LuaTypes.LUA_TTABLE: return new LuaTable(Ref(L, idx), LuaState.Get(L));
                case LuaTypes.LUA_TFUNCTION: return new LuaFunction(Ref(L, idx), LuaState.Get(L));
                case LuaTypes.LUA_TUSERDATA: return ToObject(L, idx);
                case LuaTypes.LUA_TLIGHTUSERDATA: return LuaDLL.lua_touserdata(L, idx);
                default: return null;
            }
        }

        static int Ref(IntPtr L, int idx)
        {
            LuaDLL.lua_pushvalue(L, idx);
            return LuaDLL.luaL_ref(L, LuaIndexes.LUA_REGISTRYINDEX);
        }

        public static string ToString(IntPtr L, int idx)
        {
            return LuaDLL.lua_type(L, idx) == LuaTypes.LUA_TSTRING ? LuaDLL.lua_tostring(L, idx) : null;
        }

        public static LuaFunction ToLuaFunction(IntPtr L, int idx)
        {
            return LuaDLL.lua_type(L, idx) == LuaTypes.LUA_TFUNCTION ? new LuaFunction(Ref(L, idx), LuaState.Get(L)) : null;
        }

        public static object[] ToParamsObject(IntPtr L, int start, int count)
        {
            object[] list = new object[Math.Max(count, 0)];
            for (int i = 0; i < list.Length; i++) list[i] = ToVarObject(L, start + i);
            return list;
        }

        public static Vector2 ToVector2(IntPtr L, int idx) { return (Vector2)CheckObject(L, idx, typeof(Vector2)); }
        public static Vector3 ToVector3(IntPtr L, int idx) { return (Vector3)CheckObject(L, idx, typeof(Vector3)); }
        public static Color ToColor(IntPtr L, int idx) { return (Color)CheckObject(L, idx, typeof(Color)); }

        static float Field(IntPtr L, int idx, string k)
        {
            LuaDLL.lua_pushstring(L, k);
            LuaDLL.lua_rawget(L, idx);
            float f = (float)LuaDLL.lua_tonumber(L, -1);
            LuaDLL.lua_pop(L, 1);
            return f;
        }

        /// <summary>The value at idx as t: nil for a reference type, a userdata holding a t, or a Lua value that converts.</summary>
        public static object CheckObject(IntPtr L, int idx, Type t)
        {
            LuaTypes lt = LuaDLL.lua_type(L, idx);
            if (lt == LuaTypes.LUA_TNIL && (!t.IsValueType || Nullable.GetUnderlyingType(t) != null)) return null;
            if (lt == LuaTypes.LUA_TUSERDATA)
            {
                object o = ToObject(L, idx);
                if (o != null && t.IsInstanceOfType(o)) return o;
            }
            else if (lt == LuaTypes.LUA_TTABLE)
            {
                idx = LuaDLL.lua_absindex(L, idx);
                if (t == typeof(Vector3)) return new Vector3(Field(L, idx, "x"), Field(L, idx, "y"), Field(L, idx, "z"));
                if (t == typeof(Vector2)) return new Vector2(Field(L, idx, "x"), Field(L, idx, "y"));
                if (t == typeof(Vector4)) return new Vector4(Field(L, idx, "x"), Field(L, idx, "y"), Field(L, idx, "z"), Field(L, idx, "w"));
                if (t == typeof(Quaternion)) return new Quaternion(Field(L, idx, "x"), Field(L, idx, "y"), Field(L, idx, "z"), Field(L, idx, "w"));
                if (t == typeof(Color)) return new Color(Field(L, idx, "r"), Field(L, idx, "g"), Field(L, idx, "b"), Field(L, idx, "a"));
                if (t.IsAssignableFrom(typeof(LuaTable))) return ToVarObject(L, idx);
            }
            else if (lt == LuaTypes.LUA_TNUMBER && t.IsPrimitive && t != typeof(bool))
                return Convert.ChangeType(LuaDLL.lua_tonumber(L, idx), t);
            else if (lt != LuaTypes.LUA_TNONE && lt != LuaTypes.LUA_TNIL)
            {
                object v = ToVarObject(L, idx);
                if (t.IsInstanceOfType(v)) return v;
            }
            throw new LuaException(string.Format("bad argument #{0} ({1} expected, got {2})", idx, t.FullName, TypeName(L, idx)));
        }

        static string TypeName(IntPtr L, int idx)
        {
            object o = ToObject(L, idx);
            return o != null ? o.GetType().FullName : LuaDLL.luaL_typename(L, idx);
        }

        public static object CheckVarObject(IntPtr L, int idx, Type t)
        {
            if (LuaDLL.lua_type(L, idx) == LuaTypes.LUA_TNIL) return null;
            return CheckObject(L, idx, Nullable.GetUnderlyingType(t) ?? t);
        }

        public static UnityEngine.Object CheckUnityObject(IntPtr L, int idx, Type t)
        {
            UnityEngine.Object o = (UnityEngine.Object)CheckObject(L, idx, t);
            return o == null ? null : o;
        }

        public static void CheckArgsCount(IntPtr L, int count)
        {
            int n = LuaDLL.lua_gettop(L);
            if (n != count) throw new LuaException(string.Format("no overload for method takes '{0}' arguments", n));
        }

        public static string CheckString(IntPtr L, int idx)
        {
            LuaTypes lt = LuaDLL.lua_type(L, idx);
            if (lt == LuaTypes.LUA_TNIL) return null;
            if (lt == LuaTypes.LUA_TSTRING || lt == LuaTypes.LUA_TNUMBER) return LuaDLL.lua_tostring(L, idx);
            throw new LuaException(string.Format("bad argument #{0} (string expected, got {1})", idx, TypeName(L, idx)));
        }

        public static byte[] CheckByteBuffer(IntPtr L, int idx)
        {
            if (LuaDLL.lua_type(L, idx) == LuaTypes.LUA_TSTRING) return LuaDLL.lua_tobytes(L, idx);
            return (byte[])CheckObject(L, idx, typeof(byte[]));
        }

        public static LuaFunction CheckLuaFunction(IntPtr L, int idx) { return (LuaFunction)CheckObject(L, idx, typeof(LuaFunction)); }
        public static LuaTable CheckLuaTable(IntPtr L, int idx) { return (LuaTable)CheckObject(L, idx, typeof(LuaTable)); }

        public static T[] CheckObjectArray<T>(IntPtr L, int idx) { return (T[])CheckArray(L, idx, typeof(T)); }
        public static object[] CheckObjectArray(IntPtr L, int idx) { return (object[])CheckArray(L, idx, typeof(object)); }
        public static T[] CheckNumberArray<T>(IntPtr L, int idx) { return (T[])CheckArray(L, idx, typeof(T)); }
        public static string[] CheckStringArray(IntPtr L, int idx) { return (string[])CheckArray(L, idx, typeof(string)); }

        /// <summary>A Lua sequence (or a userdata array) as a C# array of element type t.</summary>
        static Array CheckArray(IntPtr L, int idx, Type t)
        {
            if (LuaDLL.lua_type(L, idx) != LuaTypes.LUA_TTABLE) return (Array)CheckObject(L, idx, t.MakeArrayType());
            idx = LuaDLL.lua_absindex(L, idx);
            Array a = Array.CreateInstance(t, (int)LuaDLL.lua_rawlen(L, idx));
            for (int i = 0; i < a.Length; i++)
            {
                LuaDLL.lua_rawgeti(L, idx, i + 1);
                a.SetValue(t == typeof(object) ? ToVarObject(L, -1) : CheckObject(L, LuaDLL.lua_gettop(L), t), i);
                LuaDLL.lua_pop(L, 1);
            }
            return a;
        }

        /// <summary>Writes a changed struct back into the userdata it came from.</summary>
        public static void SetBack(IntPtr L, int idx, object o)
        {
            int udata = GetUData(L, idx);
            if (udata >= 0) Translator(L).SetBack(udata, o);
        }
        #endregion
    }

    public static class TypeChecker
    {
        public static bool CheckTypes(IntPtr L, int begin, params Type[] types)
        {
            for (int i = 0; i < types.Length; i++)
                if (!CheckType(L, types[i], begin + i)) return false;
            return true;
        }

        public static bool CheckParamsType(IntPtr L, Type t, int begin, int count)
        {
            for (int i = 0; i < count; i++)
                if (!CheckType(L, t, begin + i)) return false;
            return true;
        }

        static bool CheckType(IntPtr L, Type t, int pos)
        {
            LuaTypes lt = LuaDLL.lua_type(L, pos);
            if (t == typeof(object)) return lt != LuaTypes.LUA_TNONE;
            switch (lt)
            {
                case LuaTypes.LUA_TNIL: return !t.IsValueType || Nullable.GetUnderlyingType(t) != null;
                case LuaTypes.LUA_TNUMBER: return t.IsPrimitive && t != typeof(bool);
                case LuaTypes.LUA_TSTRING: return t == typeof(string) || t == typeof(byte[]);
                case LuaTypes.LUA_TBOOLEAN: return t == typeof(bool);
                case LuaTypes.LUA_TTABLE:
                    return t == typeof(LuaTable) || t.IsArray || t == typeof(Vector2) || t == typeof(Vector3)
                        || t == typeof(Vector4) || t == typeof(Quaternion) || t == typeof(Color);
                case LuaTypes.LUA_TFUNCTION: return t == typeof(LuaFunction) || typeof(Delegate).IsAssignableFrom(t);
                case LuaTypes.LUA_TUSERDATA:
                    object o = ToLua.ToObject(L, pos);
                    return o != null && t.IsInstanceOfType(o);
                default: return false;
            }
        }
    }
}
