/*
 * Binds the static Debugger to Lua as a global library. Register opens the library with
 * BeginStaticLibs, adds four functions and four get/set variable pairs, then closes it. The three
 * log functions share Write, which splits the Lua stack into a message and an object[] of format
 * arguments and hands both to the matching Debugger method. An exception thrown in any call or
 * setter goes to toluaL_exception and reaches Lua as an error.
 */
using System;
using LuaInterface;

/// <summary>
/// Exposes the static Debugger to Lua as the library Debugger: Log, LogWarning and LogError take a message and
/// its format arguments, and the settings are variables.
/// </summary>
public class DebuggerWrap
{
	public static void Register(LuaState L)
	{
		L.BeginStaticLibs("Debugger");
		L.RegFunction("GetLogString", GetLogString);
		L.RegFunction("Log", Log);
		L.RegFunction("LogWarning", LogWarning);
		L.RegFunction("LogError", LogError);
		L.RegVar("Line", get_Line, set_Line);
		L.RegVar("LuaLoggerCall", get_LuaLoggerCall, set_LuaLoggerCall);
		L.RegVar("LogEnable", get_LogEnable, set_LogEnable);
		L.RegVar("FilePath", get_FilePath, set_FilePath);
		// EndStaticLibs pairs with BeginStaticLibs above; every registration between the two lands
		// in the Debugger table.
		L.EndStaticLibs();
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetLogString(IntPtr L)
	{
		try
		{
			int count = LuaDLL.lua_gettop(L);
			// For Debugger.GetLogString("{0}/{1}", 3, 5) the stack holds 3 values, so the message
			// comes from index 1 and count - 1 = 2 format arguments are read from index 2 on.
			string o = Debugger.GetLogString(ToLua.ToVarObject(L, 1), ToLua.ToParamsObject(L, 2, count - 1));
			LuaDLL.lua_pushstring(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Log(IntPtr L)
	{
		return Write(L, Debugger.Log);
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int LogWarning(IntPtr L)
	{
		return Write(L, Debugger.LogWarning);
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int LogError(IntPtr L)
	{
		return Write(L, Debugger.LogError);
	}

	// The message is argument 1 and its format arguments follow it.
	static int Write(IntPtr L, Action<object, object[]> write)
	{
		try
		{
			int count = LuaDLL.lua_gettop(L);
			write(ToLua.ToVarObject(L, 1), ToLua.ToParamsObject(L, 2, count - 1));
			// Nothing is pushed back, so the Lua call returns no values.
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Line(IntPtr L)
	{
		LuaDLL.lua_pushinteger(L, Debugger.Line);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_LuaLoggerCall(IntPtr L)
	{
		LuaDLL.lua_pushboolean(L, Debugger.LuaLoggerCall);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_LogEnable(IntPtr L)
	{
		LuaDLL.lua_pushboolean(L, Debugger.LogEnable);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_FilePath(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, Debugger.FilePath);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_Line(IntPtr L)
	{
		try
		{
			// The assigned value is argument 2. The int cast drops the fraction, so 12.9 stores
			// 12, and a non-number raises a Lua error.
			Debugger.Line = (int)LuaDLL.luaL_checknumber(L, 2);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_LuaLoggerCall(IntPtr L)
	{
		try
		{
			Debugger.LuaLoggerCall = LuaDLL.luaL_checkboolean(L, 2);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_LogEnable(IntPtr L)
	{
		try
		{
			Debugger.LogEnable = LuaDLL.luaL_checkboolean(L, 2);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_FilePath(IntPtr L)
	{
		try
		{
			Debugger.FilePath = ToLua.CheckString(L, 2);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}
}
