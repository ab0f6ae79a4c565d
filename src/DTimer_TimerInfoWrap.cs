/*
 * Exposes DTimer.TimerInfo to Lua through the ToLua binding. Register declares the class and maps
 * each Lua-visible name to a static callback, and Lua then invokes those callbacks with a raw
 * state pointer. Every callback reads its arguments from the Lua stack, with the instance at index
 * 1 for methods and properties, calls into TimerInfo, pushes any result and returns how many
 * values it pushed. Exceptions thrown inside a callback are caught and turned into Lua errors so
 * they do not escape into native code. Register must run against a LuaState before any script uses
 * the class or its New constructor.
 */
using System;
using LuaInterface;

/// <summary>
/// Holds no state of its own; every binding member is static and receives the Lua state as an
/// argument, so the empty public constructor is never needed by the bindings themselves.
/// </summary>
public class DTimer_TimerInfoWrap
{
	public DTimer_TimerInfoWrap()
	{
	}

	/// <summary>
	/// Builds the Lua-side class table in one pass. The Lua names registered here are the only ones
	/// scripts can use, so renaming one breaks existing scripts even when the C# method is
	/// unchanged.
	/// </summary>
	public static void Register(LuaState L)
	{
		// Opens the class with System.Object as its base, so Lua sees TimerInfo as a direct object
		// subclass; every RegFunction and RegVar call until EndClass attaches to this class.
		L.BeginClass(typeof(DTimer.TimerInfo), typeof(System.Object));
		L.RegFunction("clear", new LuaCSFunction(DTimer_TimerInfoWrap.clear));
		L.RegFunction("WhenFinish", new LuaCSFunction(DTimer_TimerInfoWrap.WhenFinish));
		L.RegFunction("OnComplete", new LuaCSFunction(DTimer_TimerInfoWrap.OnComplete));
		L.RegFunction("SetParams", new LuaCSFunction(DTimer_TimerInfoWrap.SetParams));
		L.RegFunction("RepeatForever", new LuaCSFunction(DTimer_TimerInfoWrap.RepeatForever));
		L.RegFunction("Start", new LuaCSFunction(DTimer_TimerInfoWrap.Start));
		L.RegFunction("Stop", new LuaCSFunction(DTimer_TimerInfoWrap.Stop));
		L.RegFunction("ReStart", new LuaCSFunction(DTimer_TimerInfoWrap.ReStart));
		L.RegFunction("SetSpeed", new LuaCSFunction(DTimer_TimerInfoWrap.SetSpeed));
		L.RegFunction("SetPause", new LuaCSFunction(DTimer_TimerInfoWrap.SetPause));
		// Lua constructs instances with New, which routes to the overload-resolving factory below
		// rather than to any single constructor.
		L.RegFunction("New", new LuaCSFunction(DTimer_TimerInfoWrap._CreateDTimer_TimerInfo));
		// Uses the shared ToLua string conversion so tostring on an instance in Lua goes through
		// the C# object's own string form.
		L.RegFunction("__tostring", new LuaCSFunction(ToLua.op_ToString));
		// Each RegVar pairs a getter with a setter, which makes every listed member both readable
		// and assignable from Lua; removing a setter here would make the field read-only to
		// scripts.
		L.RegVar("Left", new LuaCSFunction(DTimer_TimerInfoWrap.get_Left), new LuaCSFunction(DTimer_TimerInfoWrap.set_Left));
		L.RegVar("Interval", new LuaCSFunction(DTimer_TimerInfoWrap.get_Interval), new LuaCSFunction(DTimer_TimerInfoWrap.set_Interval));
		L.RegVar("Param", new LuaCSFunction(DTimer_TimerInfoWrap.get_Param), new LuaCSFunction(DTimer_TimerInfoWrap.set_Param));
		L.RegVar("EventName", new LuaCSFunction(DTimer_TimerInfoWrap.get_EventName), new LuaCSFunction(DTimer_TimerInfoWrap.set_EventName));
		L.RegVar("RepeatNum", new LuaCSFunction(DTimer_TimerInfoWrap.get_RepeatNum), new LuaCSFunction(DTimer_TimerInfoWrap.set_RepeatNum));
		L.RegVar("MaxRepeatNum", new LuaCSFunction(DTimer_TimerInfoWrap.get_MaxRepeatNum), new LuaCSFunction(DTimer_TimerInfoWrap.set_MaxRepeatNum));
		L.RegVar("RealTime", new LuaCSFunction(DTimer_TimerInfoWrap.get_RealTime), new LuaCSFunction(DTimer_TimerInfoWrap.set_RealTime));
		L.RegVar("CombMode", new LuaCSFunction(DTimer_TimerInfoWrap.get_CombMode), new LuaCSFunction(DTimer_TimerInfoWrap.set_CombMode));
		L.RegVar("IsStoped", new LuaCSFunction(DTimer_TimerInfoWrap.get_IsStoped), new LuaCSFunction(DTimer_TimerInfoWrap.set_IsStoped));
		L.RegVar("Speed", new LuaCSFunction(DTimer_TimerInfoWrap.get_Speed), new LuaCSFunction(DTimer_TimerInfoWrap.set_Speed));
		L.RegVar("Pause", new LuaCSFunction(DTimer_TimerInfoWrap.get_Pause), new LuaCSFunction(DTimer_TimerInfoWrap.set_Pause));
		L.RegVar("_whenFinish", new LuaCSFunction(DTimer_TimerInfoWrap.get__whenFinish), new LuaCSFunction(DTimer_TimerInfoWrap.set__whenFinish));
		L.RegVar("OnComp", new LuaCSFunction(DTimer_TimerInfoWrap.get_OnComp), new LuaCSFunction(DTimer_TimerInfoWrap.set_OnComp));
		L.RegVar("LastTime", new LuaCSFunction(DTimer_TimerInfoWrap.get_LastTime), new LuaCSFunction(DTimer_TimerInfoWrap.set_LastTime));
		L.RegVar("index", new LuaCSFunction(DTimer_TimerInfoWrap.get_index), new LuaCSFunction(DTimer_TimerInfoWrap.set_index));
		// Closes the class opened by BeginClass; it must come after every registration or later
		// entries would not attach to TimerInfo.
		L.EndClass();
	}

	/// <summary>
	/// The attribute marks the method as a native-callable callback, which Mono and IL2CPP AOT
	/// builds need in order to hand static methods to the Lua C library.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static Int32 _CreateDTimer_TimerInfo(IntPtr L)
	{
		Int32 result;
		try
		{
			// Counts every argument passed to New; since New is called as a plain function, there
			// is no instance slot and index 1 is the first real argument.
			Int32 num = LuaDLL.lua_gettop(L);
			DTimer.TimerInfo o;
			// With no arguments at all, the parameterless TimerInfo constructor is used and the
			// new object is pushed as the single return value.
			if (num == 0)
			{
				o = new DTimer.TimerInfo();
				ToLua.PushObject(L, o);
				result = 1;
			}
			else
			{
				// Overloads are tried in a fixed order and the first shape that matches wins, so a
				// call that fits several shapes always reaches the earliest one. For example
				// New(2.5, true, f, "a", 3) gives num = 5 and matches here with a number, a
				// boolean and a function, and the trailing two values become the params array.
				if ((TypeChecker.CheckTypes(L, 1, typeof(double), typeof(bool), typeof(Action<Int32, object[]>)) && TypeChecker.CheckParamsType(L, typeof(object), 4, num - 3)))
				{
					double num2 = (double)LuaDLL.luaL_checknumber(L, 1);
					bool flag = LuaDLL.luaL_checkboolean(L, 2);
					Action<Int32, object[]> action = null;
					// The callback slot accepts either a raw Lua function, which is wrapped into a
					// C# delegate, or an existing delegate object passed back from C#; anything
					// else makes CheckObject raise a Lua error.
					LuaTypes luaTypes = LuaDLL.lua_type(L, 3);
					if (luaTypes != LuaTypes.LUA_TFUNCTION)
					{
						action = (Action<Int32, object[]>)ToLua.CheckObject(L, 3, typeof(Action<Int32, object[]>));
					}
					else
					{
						LuaFunction func = ToLua.ToLuaFunction(L, 3);
						action = (DelegateFactory.CreateDelegate(typeof(Action<Int32, object[]>), func) as Action<Int32, object[]>);
					}
					// Collects everything after the third argument into an object array; for the
					// five-argument example above the count is 5 - 3 = 2, giving ["a", 3].
					object[] param = ToLua.ToParamsObject(L, 4, num - 3);
					DTimer.TimerInfo o2 = new DTimer.TimerInfo(num2, flag, action, param);
					ToLua.PushObject(L, o2);
					result = 1;
				}
				else if ((TypeChecker.CheckTypes(L, 1, typeof(double), typeof(double), typeof(Action<Int32, object[]>)) && TypeChecker.CheckParamsType(L, typeof(object), 4, num - 3)))
				{
					// Same as the previous shape except that the second argument is a number
					// instead of a boolean, so a boolean in slot 2 never reaches this branch
					// because the earlier branch already took it.
					double num3 = (double)LuaDLL.luaL_checknumber(L, 1);
					double num4 = (double)LuaDLL.luaL_checknumber(L, 2);
					Action<Int32, object[]> action2 = null;
					LuaTypes luaTypes2 = LuaDLL.lua_type(L, 3);
					if (luaTypes2 != LuaTypes.LUA_TFUNCTION)
					{
						action2 = (Action<Int32, object[]>)ToLua.CheckObject(L, 3, typeof(Action<Int32, object[]>));
					}
					else
					{
						LuaFunction func2 = ToLua.ToLuaFunction(L, 3);
						action2 = (DelegateFactory.CreateDelegate(typeof(Action<Int32, object[]>), func2) as Action<Int32, object[]>);
					}
					object[] param2 = ToLua.ToParamsObject(L, 4, num - 3);
					DTimer.TimerInfo o3 = new DTimer.TimerInfo(num3, num4, action2, param2);
					ToLua.PushObject(L, o3);
					result = 1;
				}
				else if ((TypeChecker.CheckTypes(L, 1, typeof(double), typeof(Int32)) && TypeChecker.CheckParamsType(L, typeof(object), 3, num - 2)))
				{
					// Checked before the number-and-callback shape, so a second argument that is a
					// number ends up here instead; extra arguments from index 3 on become the
					// params array.
					double num5 = (double)LuaDLL.luaL_checknumber(L, 1);
					// The Lua number is cast to Int32, which truncates toward zero, so passing 3.9
					// yields 3.
					Int32 num6 = (Int32)LuaDLL.luaL_checknumber(L, 2);
					object[] param3 = ToLua.ToParamsObject(L, 3, num - 2);
					DTimer.TimerInfo o4 = new DTimer.TimerInfo(num5, num6, param3);
					ToLua.PushObject(L, o4);
					result = 1;
				}
				else if ((TypeChecker.CheckTypes(L, 1, typeof(double), typeof(Action<Int32, object[]>)) && TypeChecker.CheckParamsType(L, typeof(object), 3, num - 2)))
				{
					// Handles a number followed by a callback, converting the callback in slot 2
					// with the same function-or-delegate rule and packing the rest from index 3.
					double num7 = (double)LuaDLL.luaL_checknumber(L, 1);
					Action<Int32, object[]> action3 = null;
					LuaTypes luaTypes3 = LuaDLL.lua_type(L, 2);
					if (luaTypes3 != LuaTypes.LUA_TFUNCTION)
					{
						action3 = (Action<Int32, object[]>)ToLua.CheckObject(L, 2, typeof(Action<Int32, object[]>));
					}
					else
					{
						LuaFunction func3 = ToLua.ToLuaFunction(L, 2);
						action3 = (DelegateFactory.CreateDelegate(typeof(Action<Int32, object[]>), func3) as Action<Int32, object[]>);
					}
					object[] param4 = ToLua.ToParamsObject(L, 3, num - 2);
					DTimer.TimerInfo o5 = new DTimer.TimerInfo(num7, action3, param4);
					ToLua.PushObject(L, o5);
					result = 1;
				}
				else if ((TypeChecker.CheckTypes(L, 1, typeof(double)) && TypeChecker.CheckParamsType(L, typeof(object), 2, num - 1)))
				{
					// Last resort: any call whose first argument is a number takes the
					// single-number constructor, with every following argument packed into the
					// params array.
					double num8 = (double)LuaDLL.luaL_checknumber(L, 1);
					object[] param5 = ToLua.ToParamsObject(L, 2, num - 1);
					DTimer.TimerInfo o6 = new DTimer.TimerInfo(num8, param5);
					ToLua.PushObject(L, o6);
					result = 1;
				}
				else
				{
					// No shape matched, for example when the first argument is not a number, so a
					// Lua error naming New is raised instead of returning a value.
					result = LuaDLL.luaL_throw(L, "invalid arguments to ctor method: DTimer.TimerInfo.New");
				}
			}
		}
		catch (Exception e)
		{
			// Converts any C# exception from argument checks or the constructor into a Lua error,
			// which keeps the exception from unwinding through native Lua frames.
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// Forwards clear to the instance; like the other no-argument methods it pushes nothing and
	/// returns 0.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static Int32 clear(IntPtr L)
	{
		Int32 result;
		try
		{
			// Requires exactly one stack value, the instance itself; calling with extra arguments
			// raises a Lua error before anything runs.
			ToLua.CheckArgsCount(L, 1);
			// CheckObject verifies the value really is a TimerInfo, unlike the property accessors
			// below, which only cast.
			DTimer.TimerInfo timerInfo = (DTimer.TimerInfo)ToLua.CheckObject(L, 1, typeof(DTimer.TimerInfo));
			timerInfo.clear();
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static Int32 WhenFinish(IntPtr L)
	{
		Int32 result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			DTimer.TimerInfo timerInfo = (DTimer.TimerInfo)ToLua.CheckObject(L, 1, typeof(DTimer.TimerInfo));
			Func<bool> produceEvent = null;
			// A Lua function is wrapped into a Func<bool>; otherwise the argument must already be
			// a delegate of that type.
			LuaTypes luaTypes = LuaDLL.lua_type(L, 2);
			if (luaTypes != LuaTypes.LUA_TFUNCTION)
			{
				produceEvent = (Func<bool>)ToLua.CheckObject(L, 2, typeof(Func<bool>));
			}
			else
			{
				LuaFunction func = ToLua.ToLuaFunction(L, 2);
				produceEvent = (DelegateFactory.CreateDelegate(typeof(Func<bool>), func) as Func<bool>);
			}
			DTimer.TimerInfo o = timerInfo.WhenFinish(produceEvent);
			ToLua.PushObject(L, o);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static Int32 OnComplete(IntPtr L)
	{
		Int32 result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			DTimer.TimerInfo timerInfo = (DTimer.TimerInfo)ToLua.CheckObject(L, 1, typeof(DTimer.TimerInfo));
			Action<Int32, object[]> cb = null;
			LuaTypes luaTypes = LuaDLL.lua_type(L, 2);
			if (luaTypes != LuaTypes.LUA_TFUNCTION)
			{
				cb = (Action<Int32, object[]>)ToLua.CheckObject(L, 2, typeof(Action<Int32, object[]>));
			}
			else
			{
				LuaFunction func = ToLua.ToLuaFunction(L, 2);
				cb = (DelegateFactory.CreateDelegate(typeof(Action<Int32, object[]>), func) as Action<Int32, object[]>);
			}
			DTimer.TimerInfo o = timerInfo.OnComplete(cb);
			ToLua.PushObject(L, o);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static Int32 SetParams(IntPtr L)
	{
		Int32 result;
		try
		{
			Int32 num = LuaDLL.lua_gettop(L);
			DTimer.TimerInfo timerInfo = (DTimer.TimerInfo)ToLua.CheckObject(L, 1, typeof(DTimer.TimerInfo));
			// For t:SetParams(1, "x") the stack holds three values, so num - 1 = 2 and ps is [1,
			// "x"]; calling with only the instance gives a count of 0.
			object[] ps = ToLua.ToParamsObject(L, 2, num - 1);
			DTimer.TimerInfo o = timerInfo.SetParams(ps);
			ToLua.PushObject(L, o);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static Int32 RepeatForever(IntPtr L)
	{
		Int32 result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			DTimer.TimerInfo timerInfo = (DTimer.TimerInfo)ToLua.CheckObject(L, 1, typeof(DTimer.TimerInfo));
			timerInfo.RepeatForever();
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static Int32 Start(IntPtr L)
	{
		Int32 result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			DTimer.TimerInfo timerInfo = (DTimer.TimerInfo)ToLua.CheckObject(L, 1, typeof(DTimer.TimerInfo));
			timerInfo.Start();
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static Int32 Stop(IntPtr L)
	{
		Int32 result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			DTimer.TimerInfo timerInfo = (DTimer.TimerInfo)ToLua.CheckObject(L, 1, typeof(DTimer.TimerInfo));
			timerInfo.Stop();
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static Int32 ReStart(IntPtr L)
	{
		Int32 result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			DTimer.TimerInfo timerInfo = (DTimer.TimerInfo)ToLua.CheckObject(L, 1, typeof(DTimer.TimerInfo));
			timerInfo.ReStart();
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static Int32 SetSpeed(IntPtr L)
	{
		Int32 result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			DTimer.TimerInfo timerInfo = (DTimer.TimerInfo)ToLua.CheckObject(L, 1, typeof(DTimer.TimerInfo));
			// The Lua number is narrowed to float, so a value like 0.1 is stored with single
			// precision.
			float speed = (float)LuaDLL.luaL_checknumber(L, 2);
			timerInfo.SetSpeed(speed);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static Int32 SetPause(IntPtr L)
	{
		Int32 result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			DTimer.TimerInfo timerInfo = (DTimer.TimerInfo)ToLua.CheckObject(L, 1, typeof(DTimer.TimerInfo));
			bool isPause = LuaDLL.luaL_checkboolean(L, 2);
			timerInfo.SetPause(isPause);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// Property getters share one pattern: fetch the instance without type checking, cast it, read
	/// the member and push it as one result.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static Int32 get_Left(IntPtr L)
	{
		object obj = null;
		Int32 result;
		try
		{
			// ToObject does not check the type; a nil self leaves obj null, and the cast then
			// yields null so reading the member throws.
			obj = ToLua.ToObject(L, 1);
			DTimer.TimerInfo timerInfo = (DTimer.TimerInfo)obj;
			double left = timerInfo.Left;
			LuaDLL.lua_pushnumber(L, left);
			result = 1;
		}
		catch (Exception e)
		{
			// When obj is null the error text reports indexing a nil value; otherwise, as with a
			// wrong-typed self that fails the cast, the exception's own message is passed through.
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index Left on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static Int32 get_Interval(IntPtr L)
	{
		object obj = null;
		Int32 result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			DTimer.TimerInfo timerInfo = (DTimer.TimerInfo)obj;
			double interval = timerInfo.Interval;
			LuaDLL.lua_pushnumber(L, interval);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index Interval on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static Int32 get_Param(IntPtr L)
	{
		object obj = null;
		Int32 result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			DTimer.TimerInfo timerInfo = (DTimer.TimerInfo)obj;
			object[] param = timerInfo.Param;
			ToLua.Push(L, (Array)param);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index Param on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static Int32 get_EventName(IntPtr L)
	{
		object obj = null;
		Int32 result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			DTimer.TimerInfo timerInfo = (DTimer.TimerInfo)obj;
			string eventName = timerInfo.EventName;
			LuaDLL.lua_pushstring(L, eventName);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index EventName on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static Int32 get_RepeatNum(IntPtr L)
	{
		object obj = null;
		Int32 result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			DTimer.TimerInfo timerInfo = (DTimer.TimerInfo)obj;
			int repeatNum = timerInfo.RepeatNum;
			LuaDLL.lua_pushinteger(L, repeatNum);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index RepeatNum on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static Int32 get_MaxRepeatNum(IntPtr L)
	{
		object obj = null;
		Int32 result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			DTimer.TimerInfo timerInfo = (DTimer.TimerInfo)obj;
			int maxRepeatNum = timerInfo.MaxRepeatNum;
			LuaDLL.lua_pushinteger(L, maxRepeatNum);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index MaxRepeatNum on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static Int32 get_RealTime(IntPtr L)
	{
		object obj = null;
		Int32 result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			DTimer.TimerInfo timerInfo = (DTimer.TimerInfo)obj;
			bool realTime = timerInfo.RealTime;
			LuaDLL.lua_pushboolean(L, realTime);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index RealTime on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static Int32 get_CombMode(IntPtr L)
	{
		object obj = null;
		Int32 result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			DTimer.TimerInfo timerInfo = (DTimer.TimerInfo)obj;
			bool combMode = timerInfo.CombMode;
			LuaDLL.lua_pushboolean(L, combMode);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index CombMode on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static Int32 get_IsStoped(IntPtr L)
	{
		object obj = null;
		Int32 result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			DTimer.TimerInfo timerInfo = (DTimer.TimerInfo)obj;
			bool isStoped = timerInfo.IsStoped;
			LuaDLL.lua_pushboolean(L, isStoped);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index IsStoped on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static Int32 get_Speed(IntPtr L)
	{
		object obj = null;
		Int32 result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			DTimer.TimerInfo timerInfo = (DTimer.TimerInfo)obj;
			float speed = timerInfo.Speed;
			LuaDLL.lua_pushnumber(L, speed);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index Speed on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static Int32 get_Pause(IntPtr L)
	{
		object obj = null;
		Int32 result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			DTimer.TimerInfo timerInfo = (DTimer.TimerInfo)obj;
			bool pause = timerInfo.Pause;
			LuaDLL.lua_pushboolean(L, pause);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index Pause on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static Int32 get__whenFinish(IntPtr L)
	{
		object obj = null;
		Int32 result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			DTimer.TimerInfo timerInfo = (DTimer.TimerInfo)obj;
			Func<bool> _whenFinish = timerInfo._whenFinish;
			ToLua.Push(L, (Delegate)_whenFinish);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index _whenFinish on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static Int32 get_OnComp(IntPtr L)
	{
		object obj = null;
		Int32 result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			DTimer.TimerInfo timerInfo = (DTimer.TimerInfo)obj;
			Action<Int32, object[]> onComp = timerInfo.OnComp;
			ToLua.Push(L, (Delegate)onComp);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index OnComp on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static Int32 get_LastTime(IntPtr L)
	{
		object obj = null;
		Int32 result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			DTimer.TimerInfo timerInfo = (DTimer.TimerInfo)obj;
			float lastTime = timerInfo.LastTime;
			LuaDLL.lua_pushnumber(L, lastTime);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index LastTime on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static Int32 get_index(IntPtr L)
	{
		object obj = null;
		Int32 result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			DTimer.TimerInfo timerInfo = (DTimer.TimerInfo)obj;
			int index = timerInfo.index;
			LuaDLL.lua_pushinteger(L, index);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index index on a nil value" : e.Message);
		}
		return result;
	}

	/// <summary>
	/// Property setters share one pattern: value at index 2 is converted, assigned to the instance,
	/// and nothing is returned.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static Int32 set_Left(IntPtr L)
	{
		object obj = null;
		Int32 result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			DTimer.TimerInfo timerInfo = (DTimer.TimerInfo)obj;
			// luaL_checknumber raises a Lua error if the new value is not a number, and the catch
			// block then reports it.
			double left = (double)LuaDLL.luaL_checknumber(L, 2);
			timerInfo.Left = left;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index Left on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static Int32 set_Interval(IntPtr L)
	{
		object obj = null;
		Int32 result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			DTimer.TimerInfo timerInfo = (DTimer.TimerInfo)obj;
			double interval = (double)LuaDLL.luaL_checknumber(L, 2);
			timerInfo.Interval = interval;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index Interval on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static Int32 set_Param(IntPtr L)
	{
		object obj = null;
		Int32 result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			DTimer.TimerInfo timerInfo = (DTimer.TimerInfo)obj;
			object[] param = ToLua.CheckObjectArray(L, 2);
			timerInfo.Param = param;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index Param on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static Int32 set_EventName(IntPtr L)
	{
		object obj = null;
		Int32 result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			DTimer.TimerInfo timerInfo = (DTimer.TimerInfo)obj;
			string eventName = ToLua.CheckString(L, 2);
			timerInfo.EventName = eventName;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index EventName on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static Int32 set_RepeatNum(IntPtr L)
	{
		object obj = null;
		Int32 result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			DTimer.TimerInfo timerInfo = (DTimer.TimerInfo)obj;
			// Truncates the Lua number, so assigning 2.9 stores 2.
			int repeatNum = (int)LuaDLL.luaL_checknumber(L, 2);
			timerInfo.RepeatNum = repeatNum;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index RepeatNum on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static Int32 set_MaxRepeatNum(IntPtr L)
	{
		object obj = null;
		Int32 result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			DTimer.TimerInfo timerInfo = (DTimer.TimerInfo)obj;
			int maxRepeatNum = (int)LuaDLL.luaL_checknumber(L, 2);
			timerInfo.MaxRepeatNum = maxRepeatNum;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index MaxRepeatNum on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static Int32 set_RealTime(IntPtr L)
	{
		object obj = null;
		Int32 result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			DTimer.TimerInfo timerInfo = (DTimer.TimerInfo)obj;
			// luaL_checkboolean requires a boolean at index 2 and raises a Lua error otherwise.
			bool realTime = LuaDLL.luaL_checkboolean(L, 2);
			timerInfo.RealTime = realTime;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index RealTime on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static Int32 set_CombMode(IntPtr L)
	{
		object obj = null;
		Int32 result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			DTimer.TimerInfo timerInfo = (DTimer.TimerInfo)obj;
			bool combMode = LuaDLL.luaL_checkboolean(L, 2);
			timerInfo.CombMode = combMode;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index CombMode on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static Int32 set_IsStoped(IntPtr L)
	{
		object obj = null;
		Int32 result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			DTimer.TimerInfo timerInfo = (DTimer.TimerInfo)obj;
			bool isStoped = LuaDLL.luaL_checkboolean(L, 2);
			timerInfo.IsStoped = isStoped;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index IsStoped on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static Int32 set_Speed(IntPtr L)
	{
		object obj = null;
		Int32 result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			DTimer.TimerInfo timerInfo = (DTimer.TimerInfo)obj;
			// Narrows the Lua number to float before storing it.
			float speed = (float)LuaDLL.luaL_checknumber(L, 2);
			timerInfo.Speed = speed;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index Speed on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static Int32 set_Pause(IntPtr L)
	{
		object obj = null;
		Int32 result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			DTimer.TimerInfo timerInfo = (DTimer.TimerInfo)obj;
			bool pause = LuaDLL.luaL_checkboolean(L, 2);
			timerInfo.Pause = pause;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index Pause on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static Int32 set__whenFinish(IntPtr L)
	{
		object obj = null;
		Int32 result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			DTimer.TimerInfo timerInfo = (DTimer.TimerInfo)obj;
			Func<bool> _whenFinish = null;
			LuaTypes luaTypes = LuaDLL.lua_type(L, 2);
			if (luaTypes != LuaTypes.LUA_TFUNCTION)
			{
				_whenFinish = (Func<bool>)ToLua.CheckObject(L, 2, typeof(Func<bool>));
			}
			else
			{
				LuaFunction func = ToLua.ToLuaFunction(L, 2);
				_whenFinish = (DelegateFactory.CreateDelegate(typeof(Func<bool>), func) as Func<bool>);
			}
			timerInfo._whenFinish = _whenFinish;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index _whenFinish on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static Int32 set_OnComp(IntPtr L)
	{
		object obj = null;
		Int32 result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			DTimer.TimerInfo timerInfo = (DTimer.TimerInfo)obj;
			Action<Int32, object[]> onComp = null;
			LuaTypes luaTypes = LuaDLL.lua_type(L, 2);
			if (luaTypes != LuaTypes.LUA_TFUNCTION)
			{
				onComp = (Action<Int32, object[]>)ToLua.CheckObject(L, 2, typeof(Action<Int32, object[]>));
			}
			else
			{
				LuaFunction func = ToLua.ToLuaFunction(L, 2);
				onComp = (DelegateFactory.CreateDelegate(typeof(Action<Int32, object[]>), func) as Action<Int32, object[]>);
			}
			timerInfo.OnComp = onComp;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index OnComp on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static Int32 set_LastTime(IntPtr L)
	{
		object obj = null;
		Int32 result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			DTimer.TimerInfo timerInfo = (DTimer.TimerInfo)obj;
			// Narrows the Lua number to float before storing it in LastTime.
			float lastTime = (float)LuaDLL.luaL_checknumber(L, 2);
			timerInfo.LastTime = lastTime;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index LastTime on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static Int32 set_index(IntPtr L)
	{
		object obj = null;
		Int32 result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			DTimer.TimerInfo timerInfo = (DTimer.TimerInfo)obj;
			// Truncates the Lua number to int before storing it in index, so 4.7 becomes 4.
			int num = (int)LuaDLL.luaL_checknumber(L, 2);
			timerInfo.index = num;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index index on a nil value" : e.Message);
		}
		return result;
	}
}
