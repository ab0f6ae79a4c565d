/*
 * Registers GameMain_CSharp as a Lua class whose base is MonoSingleton<GameMain_CSharp>, with four
 * methods. Each one checks the argument count, fetches the instance from argument 1 and forwards
 * the call. Lua calls them as methods, so obj:Restart() counts as one argument and
 * obj:BuglyPrintLog(text) as two.
 */
using System;
using LuaInterface;

/// <summary>
/// Lua bindings for GameMain_CSharp, the component Lua's Main receives on boot path B, so that Lua
/// can call back into it (LuaError, Restart, the Bugly calls).
/// </summary>
public class GameMain_CSharpWrap
{
	public static void Register(LuaState L)
	{
		L.BeginClass(typeof(GameMain_CSharp), typeof(MonoSingleton<GameMain_CSharp>));
		L.RegFunction("LuaError", LuaError);
		L.RegFunction("Restart", Restart);
		L.RegFunction("InitBuglyInfo", InitBuglyInfo);
		L.RegFunction("BuglyPrintLog", BuglyPrintLog);
		L.EndClass();
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int LuaError(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			// CheckObject raises a Lua error when argument 1 is not a GameMain_CSharp, and
			// CheckArgsCount raises one for any other count, such as obj:LuaError(1).
			GameMain_CSharp obj = (GameMain_CSharp)ToLua.CheckObject(L, 1, typeof(GameMain_CSharp));
			obj.LuaError();
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Restart(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			GameMain_CSharp obj = (GameMain_CSharp)ToLua.CheckObject(L, 1, typeof(GameMain_CSharp));
			obj.Restart();
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int InitBuglyInfo(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			GameMain_CSharp obj = (GameMain_CSharp)ToLua.CheckObject(L, 1, typeof(GameMain_CSharp));
			// The text is argument 2, after the instance.
			obj.InitBuglyInfo(ToLua.CheckString(L, 2));
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int BuglyPrintLog(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			GameMain_CSharp obj = (GameMain_CSharp)ToLua.CheckObject(L, 1, typeof(GameMain_CSharp));
			obj.BuglyPrintLog(ToLua.CheckString(L, 2));
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}
}
