/*
 * Exposes the DirFollow component to Lua through ToLua as a MonoBehaviour subclass, binding an
 * equality metamethod, a string conversion and the before property to the static callbacks below.
 * Each callback reads its arguments from the Lua stack, returns how many results it pushed, and
 * turns any C# exception into a Lua error.
 */
using System;
using LuaInterface;

public class DirFollowWrap {
    public DirFollowWrap() {
    }

    public static void Register(LuaState L) {
        L.BeginClass(typeof(DirFollow), typeof(UnityEngine.MonoBehaviour), null);
        L.RegFunction("__eq", op_Equality);
        L.RegFunction("__tostring", ToLua.op_ToString);
        L.RegVar("before", get_before, set_before);
        L.EndClass();
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int op_Equality(IntPtr L) {
        try {
            ToLua.CheckArgsCount(L, 2);
            UnityEngine.Object arg0 = (UnityEngine.Object)ToLua.ToObject(L, 1);
            UnityEngine.Object arg1 = (UnityEngine.Object)ToLua.ToObject(L, 2);
            // Uses UnityEngine.Object's overloaded ==, so a destroyed component compares equal to
            // nil instead of only by reference.
            bool o = arg0 == arg1;
            LuaDLL.lua_pushboolean(L, o);
            return 1;
        } catch (Exception e) {
            return LuaDLL.toluaL_exception(L, e, null);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_before(IntPtr L) {
        object o = null;
        try {
            o = ToLua.ToObject(L, 1);
            DirFollow obj = (DirFollow)o;
            // Vector3 is a struct, so Lua receives a copy; changing its fields in Lua leaves
            // obj.before untouched until it is assigned back through set_before.
            UnityEngine.Vector3 ret = obj.before;
            ToLua.Push(L, ret);
            return 1;
        } catch (Exception e) {
            // o stays null only when ToObject yields nothing, which gives the nil-index message; a
            // failed cast reports the exception text instead.
            return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index before on a nil value" : e.Message);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_before(IntPtr L) {
        object o = null;
        try {
            o = ToLua.ToObject(L, 1);
            DirFollow obj = (DirFollow)o;
            UnityEngine.Vector3 arg0 = ToLua.ToVector3(L, 2);
            obj.before = arg0;
            return 0;
        } catch (Exception e) {
            return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index before on a nil value" : e.Message);
        }
    }
}
