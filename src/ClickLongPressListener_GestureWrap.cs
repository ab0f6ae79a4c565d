/*
 * Publishes the ClickLongPressListener.Gesture enum to Lua as five named values plus an IntToEnum
 * converter. Each name is registered with a getter and a null setter, so Lua can read
 * Gesture.LeftUp but cannot assign to it. Every getter pushes its enum value and returns 1.
 */
using System;
using UnityEngine;
using LuaInterface;

public class ClickLongPressListener_GestureWrap
{
	public ClickLongPressListener_GestureWrap()
	{
	}

	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginEnum(typeof(ClickLongPressListener.Gesture));
		L.RegVar("None", new LuaInterface.LuaCSFunction(get_None), null);
		L.RegVar("LeftUp", new LuaInterface.LuaCSFunction(get_LeftUp), null);
		L.RegVar("RightUp", new LuaInterface.LuaCSFunction(get_RightUp), null);
		L.RegVar("LeftDown", new LuaInterface.LuaCSFunction(get_LeftDown), null);
		L.RegVar("RightDown", new LuaInterface.LuaCSFunction(get_RightDown), null);
		L.RegFunction("IntToEnum", new LuaInterface.LuaCSFunction(IntToEnum));
		L.EndEnum();
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_None(System.IntPtr L)
	{
		// Pushes the enum value through ToLua.Push rather than as a plain number.
		LuaInterface.ToLua.Push(L, ClickLongPressListener.Gesture.None);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_LeftUp(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, ClickLongPressListener.Gesture.LeftUp);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_RightUp(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, ClickLongPressListener.Gesture.RightUp);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_LeftDown(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, ClickLongPressListener.Gesture.LeftDown);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_RightDown(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, ClickLongPressListener.Gesture.RightDown);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int IntToEnum(System.IntPtr L)
	{
		// lua_tonumber gives 0 for a non-numeric argument, and the cast truncates, so 2.7 becomes
		// 2. The cast to Gesture does not check range, so a number matching no named value still
		// produces a Gesture. No argument count is checked.
		int arg0 = (int)LuaInterface.LuaDLL.lua_tonumber(L, 1);
		ClickLongPressListener.Gesture o = (ClickLongPressListener.Gesture)arg0;
		LuaInterface.ToLua.Push(L, o);
		return 1;
	}
}
