/*
 * Binds DragonBehaviour, a MonoBehaviour subclass, into Lua so Lua code can drive its lifecycle.
 * OnAwake, Init, OnUpdate and OnFixedUpdate each check the exact argument count, verify that slot
 * 1 holds a DragonBehaviour, forward the call and return zero results. An equality metamethod and
 * ToLua's string conversion are registered alongside them, and exceptions from the checks or the
 * forwarded methods are raised in Lua as errors.
 */
using System;
using LuaInterface;

public class DragonBehaviourWrap {
    public DragonBehaviourWrap() {
    }

    public static void Register(LuaState L) {
        L.BeginClass(typeof(DragonBehaviour), typeof(UnityEngine.MonoBehaviour), null);
        L.RegFunction("OnAwake", OnAwake);
        L.RegFunction("Init", Init);
        L.RegFunction("OnUpdate", OnUpdate);
        L.RegFunction("OnFixedUpdate", OnFixedUpdate);
        L.RegFunction("__eq", op_Equality);
        L.RegFunction("__tostring", ToLua.op_ToString);
        L.EndClass();
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int OnAwake(IntPtr L) {
        try {
            ToLua.CheckArgsCount(L, 1);
            DragonBehaviour obj = (DragonBehaviour)ToLua.CheckObject(L, 1, typeof(DragonBehaviour));
            obj.OnAwake();
            return 0;
        } catch (Exception e) {
            return LuaDLL.toluaL_exception(L, e, null);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int Init(IntPtr L) {
        try {
            ToLua.CheckArgsCount(L, 1);
            DragonBehaviour obj = (DragonBehaviour)ToLua.CheckObject(L, 1, typeof(DragonBehaviour));
            obj.Init();
            return 0;
        } catch (Exception e) {
            return LuaDLL.toluaL_exception(L, e, null);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int OnUpdate(IntPtr L) {
        try {
            // Two arguments because Lua passes the instance first, as in obj:OnUpdate(dt); a dot
            // call without self fails this count check.
            ToLua.CheckArgsCount(L, 2);
            DragonBehaviour obj = (DragonBehaviour)ToLua.CheckObject(L, 1, typeof(DragonBehaviour));
            // luaL_checknumber raises a Lua error for a non-number; the Lua double is then
            // narrowed to float, so 0.016 arrives as its nearest float value.
            float deltaTime = (float)LuaDLL.luaL_checknumber(L, 2);
            obj.OnUpdate(deltaTime);
            return 0;
        } catch (Exception e) {
            return LuaDLL.toluaL_exception(L, e, null);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int OnFixedUpdate(IntPtr L) {
        try {
            ToLua.CheckArgsCount(L, 1);
            DragonBehaviour obj = (DragonBehaviour)ToLua.CheckObject(L, 1, typeof(DragonBehaviour));
            obj.OnFixedUpdate();
            return 0;
        } catch (Exception e) {
            return LuaDLL.toluaL_exception(L, e, null);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int op_Equality(IntPtr L) {
        try {
            ToLua.CheckArgsCount(L, 2);
            // Unlike the lifecycle callbacks, these use ToObject without a type check, so an
            // argument that is not a UnityEngine.Object fails at the cast and surfaces as a Lua
            // error.
            UnityEngine.Object arg0 = (UnityEngine.Object)ToLua.ToObject(L, 1);
            UnityEngine.Object arg1 = (UnityEngine.Object)ToLua.ToObject(L, 2);
            bool o = arg0 == arg1;
            LuaDLL.lua_pushboolean(L, o);
            return 1;
        } catch (Exception e) {
            return LuaDLL.toluaL_exception(L, e, null);
        }
    }
}
