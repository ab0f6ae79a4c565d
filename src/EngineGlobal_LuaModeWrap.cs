/*
 * Exposes the EngineGlobal.LuaMode enum to Lua. Register adds three read-only fields and an
 * IntToEnum function; each callback pushes one enum value onto the Lua stack and returns 1, the
 * count of results.
 */
using System;
using UnityEngine;
using LuaInterface;

public class EngineGlobal_LuaModeWrap
{
	public static void Register(LuaState L)
	{
		L.BeginEnum(typeof(EngineGlobal.LuaMode));
		// A null setter means Lua can read this field but not assign it.
		L.RegVar("ContentMode", get_ContentMode, null);
		L.RegVar("ResourceMode", get_ResourceMode, null);
		L.RegVar("PackMode", get_PackMode, null);
		L.RegFunction("IntToEnum", IntToEnum);
		L.EndEnum();
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ContentMode(IntPtr L)
	{
		ToLua.Push(L, EngineGlobal.LuaMode.ContentMode);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ResourceMode(IntPtr L)
	{
		ToLua.Push(L, EngineGlobal.LuaMode.ResourceMode);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_PackMode(IntPtr L)
	{
		ToLua.Push(L, EngineGlobal.LuaMode.PackMode);
		return 1;
	}

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int IntToEnum(IntPtr L)
    {
        // The Lua number is truncated toward zero, so 1.9 becomes 1. Any int is cast to LuaMode,
        // even one matching no named value.
        int arg0 = (int)LuaDLL.lua_tonumber(L, 1);
        EngineGlobal.LuaMode o = (EngineGlobal.LuaMode)arg0;
        ToLua.Push(L, o);
        return 1;
    }
}
