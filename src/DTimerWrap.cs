/*
 * Exposes the DTimer singleton's timer methods to Lua through tolua. Register builds a class table
 * based on MonoNewSingleton<DTimer>. Each callback reads the DTimer and any TimerInfo from the Lua
 * stack, calls the matching DTimer method, and returns the number of values it pushed back. Every
 * exception is caught and raised as a Lua error, so a failing timer call surfaces in the calling
 * script.
 */
using System;
using LuaInterface;

public class DTimerWrap
{
	public static void Register(LuaState L)
	{
		// Members must be registered between BeginClass and EndClass; the base type lets lookups
		// of unlisted members fall through to the singleton base table.
		L.BeginClass(typeof(DTimer), typeof(MonoNewSingleton<DTimer>), null);
		L.RegFunction("RemoveTimer", new LuaCSFunction(DTimerWrap.RemoveTimer));
		L.RegFunction("StartTimer", new LuaCSFunction(DTimerWrap.StartTimer));
		L.RegFunction("Clear", new LuaCSFunction(DTimerWrap.Clear));
		L.RegFunction("DoOnComp", new LuaCSFunction(DTimerWrap.DoOnComp));
		L.RegFunction("__eq", new LuaCSFunction(DTimerWrap.op_Equality));
		L.RegFunction("__tostring", new LuaCSFunction(ToLua.op_ToString));
		L.EndClass();
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int RemoveTimer(IntPtr L)
	{
		int result;
		try
		{
			// Argument 1 is the DTimer itself, so timer:RemoveTimer(info) counts as two; any other
			// count raises a Lua error.
			ToLua.CheckArgsCount(L, 2);
			DTimer dtimer = (DTimer)ToLua.CheckObject(L, 1, typeof(DTimer));
			// CheckObject raises a Lua type error if index 2 is not a DTimer.TimerInfo.
			DTimer.TimerInfo timer = (DTimer.TimerInfo)ToLua.CheckObject(L, 2, typeof(DTimer.TimerInfo));
			dtimer.RemoveTimer(timer);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int StartTimer(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			DTimer dtimer = (DTimer)ToLua.CheckObject(L, 1, typeof(DTimer));
			DTimer.TimerInfo timer = (DTimer.TimerInfo)ToLua.CheckObject(L, 2, typeof(DTimer.TimerInfo));
			dtimer.StartTimer(timer);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Clear(IntPtr L)
	{
		int result;
		try
		{
			// Clear takes only the DTimer, so a bare colon call with no extra arguments is
			// expected.
			ToLua.CheckArgsCount(L, 1);
			DTimer dtimer = (DTimer)ToLua.CheckObject(L, 1, typeof(DTimer));
			dtimer.Clear();
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int DoOnComp(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			DTimer dtimer = (DTimer)ToLua.CheckObject(L, 1, typeof(DTimer));
			DTimer.TimerInfo timer = (DTimer.TimerInfo)ToLua.CheckObject(L, 2, typeof(DTimer.TimerInfo));
			dtimer.DoOnComp(timer);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int op_Equality(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			UnityEngine.Object obj = (UnityEngine.Object)ToLua.ToObject(L, 1);
			UnityEngine.Object obj2 = (UnityEngine.Object)ToLua.ToObject(L, 2);
			// Unity's overloaded == makes a destroyed object compare equal to a nil argument.
			bool o = obj == obj2;
			LuaDLL.lua_pushboolean(L, o);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
}
