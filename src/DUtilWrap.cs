/*
 * Publishes static DUtil helpers as a Lua library table named DUtil, so scripts call them with a
 * dot and no self argument. Each callback checks the argument count, converts the Lua values,
 * calls the helper and pushes any result. Exceptions thrown by the helpers come back to Lua as Lua
 * errors.
 */
using System;
using LuaInterface;
using UnityEngine;

public class DUtilWrap
{
	public static void Register(LuaState L)
	{
		L.BeginStaticLibs("DUtil");
		L.RegFunction("createGameObjects", new LuaCSFunction(DUtilWrap.createGameObjects));
		L.RegFunction("FormatRfc822Date", new LuaCSFunction(DUtilWrap.FormatRfc822Date));
		L.RegFunction("ClearGameObject", new LuaCSFunction(DUtilWrap.ClearGameObject));
		L.RegFunction("Destroy", new LuaCSFunction(DUtilWrap.Destroy));
		L.RegFunction("DestroyImmediate", new LuaCSFunction(DUtilWrap.DestroyImmediate));
		L.EndStaticLibs();
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int createGameObjects(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			string prefabsurl = ToLua.CheckString(L, 1);
			// luaL_checkboolean rejects non-boolean values, so nil or 0 for the active flag raises
			// an error instead of reading as false.
			bool active = LuaDLL.luaL_checkboolean(L, 2);
			Transform o = DUtil.createGameObjects(prefabsurl, active);
			ToLua.Push(L, o);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int FormatRfc822Date(IntPtr L)
	{
		int result;
		try
		{
			// Takes no arguments; the formatted date comes back as one Lua string.
			ToLua.CheckArgsCount(L, 0);
			string o = DUtil.FormatRfc822Date();
			LuaDLL.lua_pushstring(L, o);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int ClearGameObject(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			// CheckUnityObject requires a GameObject at index 1, so a Component or other value
			// fails before ClearGameObject runs.
			GameObject go = (GameObject)ToLua.CheckUnityObject(L, 1, typeof(GameObject));
			DUtil.ClearGameObject(go);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Destroy(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			// ToVarObject accepts any Lua value without a type check, so any validation happens
			// inside DUtil.Destroy; DestroyImmediate behaves the same way.
			object target = ToLua.ToVarObject(L, 1);
			DUtil.Destroy(target);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int DestroyImmediate(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			object target = ToLua.ToVarObject(L, 1);
			DUtil.DestroyImmediate(target);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
}
