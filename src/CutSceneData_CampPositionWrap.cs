/*
 * Publishes the CutSceneData.CampPosition enum to Lua as five named read-only values plus an
 * IntToEnum converter. Each getter pushes its constant and reports one result.
 */
using LuaInterface;
using System;

public class CutSceneData_CampPositionWrap
{
	public static void Register(LuaState L)
	{
		L.BeginEnum(typeof(CutSceneData.CampPosition));
		// The null setter leaves each value read-only from Lua.
		L.RegVar("position1", new LuaCSFunction(CutSceneData_CampPositionWrap.get_position1), null);
		L.RegVar("position2", new LuaCSFunction(CutSceneData_CampPositionWrap.get_position2), null);
		L.RegVar("position3", new LuaCSFunction(CutSceneData_CampPositionWrap.get_position3), null);
		L.RegVar("position4", new LuaCSFunction(CutSceneData_CampPositionWrap.get_position4), null);
		L.RegVar("position5", new LuaCSFunction(CutSceneData_CampPositionWrap.get_position5), null);
		L.RegFunction("IntToEnum", new LuaCSFunction(CutSceneData_CampPositionWrap.IntToEnum));
		L.EndEnum();
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_position1(IntPtr L)
	{
		ToLua.Push(L, CutSceneData.CampPosition.position1);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_position2(IntPtr L)
	{
		ToLua.Push(L, CutSceneData.CampPosition.position2);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_position3(IntPtr L)
	{
		ToLua.Push(L, CutSceneData.CampPosition.position3);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_position4(IntPtr L)
	{
		ToLua.Push(L, CutSceneData.CampPosition.position4);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_position5(IntPtr L)
	{
		ToLua.Push(L, CutSceneData.CampPosition.position5);
		return 1;
	}

	/// <summary>
	/// Converts a Lua number to the enum with no range check. lua_tonumber yields 0 for a
	/// non-number, and the int cast truncates, so 2.7 becomes 2. An out-of-range integer still
	/// produces an enum value.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int IntToEnum(IntPtr L)
	{
		int arg = (int)LuaDLL.lua_tonumber(L, 1);
		CutSceneData.CampPosition arg2 = (CutSceneData.CampPosition)arg;
		ToLua.Push(L, arg2);
		return 1;
	}
}
