/*
 * Exposes the CutSceneCamp enum to Lua as an enum table holding Friend, Enemy and IntToEnum, where
 * each callback pushes one enum value and returns 1 as its result count.
 */
using System;
using LuaInterface;

public class CutSceneData_CutSceneCampWrap
{
	static LuaCSFunction friendGetter, enemyGetter, intToEnumFunction;

	public static void Register(LuaState L)
	{
		L.BeginEnum(typeof(CutSceneData.CutSceneCamp));
		// A null setter leaves Friend read-only from Lua.
		L.RegVar("Friend", get_Friend, null);
		L.RegVar("Enemy", get_Enemy, null);
		L.RegFunction("IntToEnum", IntToEnum);
		L.EndEnum();
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Friend(IntPtr L)
	{
		ToLua.Push(L, CutSceneData.CutSceneCamp.Friend);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Enemy(IntPtr L)
	{
		ToLua.Push(L, CutSceneData.CutSceneCamp.Enemy);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IntToEnum(IntPtr L)
	{
		// Takes the first Lua argument as a number and truncates it, so 1.7 becomes 1.
		int arg0 = (int)LuaDLL.lua_tonumber(L, 1);
		CutSceneData.CutSceneCamp o = (CutSceneData.CutSceneCamp)arg0;
		ToLua.Push(L, o);
		return 1;
	}
}
