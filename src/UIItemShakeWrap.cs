/*
 * Exposes the UIItemShake component to Lua scripts through the ToLua binding layer. Register runs
 * once per LuaState and maps Lua names to the static callbacks below. Lua invokes each callback
 * with the receiver at stack index 1 and, for setters, the new value at index 2. Each callback
 * either pushes its results and returns how many it pushed, or turns any managed exception into a
 * Lua error so that no exception crosses into native code.
 */
using System;
using LuaInterface;

public class UIItemShakeWrap
{
	/// <summary>
	/// Must run while the LuaState is being set up, before any script touches UIItemShake. Every
	/// RegFunction and RegVar call has to sit between BeginClass and EndClass, because they fill
	/// the class table that BeginClass opens.
	/// </summary>
	public static void Register(LuaState L)
	{
		// Passing MonoBehaviour as the base chains this class to the base class's metatable, so
		// Lua can reach inherited members without rebinding them here. The null means no alias
		// name is given.
		L.BeginClass(typeof(UIItemShake), typeof(UnityEngine.MonoBehaviour), null);
		L.RegFunction("CalShake", new LuaCSFunction(UIItemShakeWrap.CalShake));
		// Binding __eq makes Lua's == on two UIItemShake values run Unity's object comparison, not
		// Lua's userdata identity.
		L.RegFunction("__eq", new LuaCSFunction(UIItemShakeWrap.op_Equality));
		L.RegFunction("__tostring", new LuaCSFunction(ToLua.op_ToString));
		// Each RegVar pairs a getter and a setter under one field name, so Lua reads and
		// assignments such as item.mShakeTimes = 3 route to these static methods.
		L.RegVar("mIsVerticalShake", new LuaCSFunction(UIItemShakeWrap.get_mIsVerticalShake), new LuaCSFunction(UIItemShakeWrap.set_mIsVerticalShake));
		L.RegVar("mIsHorizontalShake", new LuaCSFunction(UIItemShakeWrap.get_mIsHorizontalShake), new LuaCSFunction(UIItemShakeWrap.set_mIsHorizontalShake));
		L.RegVar("mIsRandomShake", new LuaCSFunction(UIItemShakeWrap.get_mIsRandomShake), new LuaCSFunction(UIItemShakeWrap.set_mIsRandomShake));
		L.RegVar("mIsAllShake", new LuaCSFunction(UIItemShakeWrap.get_mIsAllShake), new LuaCSFunction(UIItemShakeWrap.set_mIsAllShake));
		L.RegVar("mShakeWeight", new LuaCSFunction(UIItemShakeWrap.get_mShakeWeight), new LuaCSFunction(UIItemShakeWrap.set_mShakeWeight));
		L.RegVar("mShakeTimes", new LuaCSFunction(UIItemShakeWrap.get_mShakeTimes), new LuaCSFunction(UIItemShakeWrap.set_mShakeTimes));
		L.RegVar("mShakeTimePerOnce", new LuaCSFunction(UIItemShakeWrap.get_mShakeTimePerOnce), new LuaCSFunction(UIItemShakeWrap.set_mShakeTimePerOnce));
		L.RegVar("mMinShakeDeltaTime", new LuaCSFunction(UIItemShakeWrap.get_mMinShakeDeltaTime), new LuaCSFunction(UIItemShakeWrap.set_mMinShakeDeltaTime));
		L.RegVar("mMaxShakeDeltaTime", new LuaCSFunction(UIItemShakeWrap.get_mMaxShakeDeltaTime), new LuaCSFunction(UIItemShakeWrap.set_mMaxShakeDeltaTime));
		L.RegVar("mIsAutoShake", new LuaCSFunction(UIItemShakeWrap.get_mIsAutoShake), new LuaCSFunction(UIItemShakeWrap.set_mIsAutoShake));
		L.EndClass();
	}

	/// <summary>
	/// The attribute lets AOT builds such as IL2CPP hand this static method to native Lua as a
	/// callback. Every callback in this class carries it for that reason.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int CalShake(IntPtr L)
	{
		int result;
		try
		{
			// Exactly one argument, the component itself, is expected. A call with dot syntax and
			// no receiver, or with extra arguments, fails here before any work is done.
			ToLua.CheckArgsCount(L, 1);
			// CheckObject verifies that the argument really is a UIItemShake and raises a Lua
			// error otherwise, unlike the plain casts used by the field accessors.
			UIItemShake uIItemShake = (UIItemShake)ToLua.CheckObject(L, 1, typeof(UIItemShake));
			uIItemShake.CalShake();
			// Zero means nothing is pushed, so Lua sees no return values from CalShake.
			result = 0;
		}
		catch (Exception e)
		{
			// The exception becomes a Lua error. The null third argument keeps the exception's own
			// message.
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
			// ToObject applies no type check, so the casts throw InvalidCastException when either
			// operand is not a UnityEngine.Object, and the catch reports it.
			UnityEngine.Object x = (UnityEngine.Object)ToLua.ToObject(L, 1);
			UnityEngine.Object x2 = (UnityEngine.Object)ToLua.ToObject(L, 2);
			// The == here is UnityEngine.Object's overload. A destroyed component therefore
			// compares equal to a nil operand, not just to another reference to the same object.
			bool flag = x == x2;
			LuaDLL.lua_pushboolean(L, flag);
			// One result, the boolean, is left on the stack for Lua.
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_mIsVerticalShake(IntPtr L)
	{
		// obj is declared outside the try so that the catch can tell a nil receiver apart from
		// other failures.
		object obj = null;
		int result;
		try
		{
			// A nil at index 1, for example item.mIsVerticalShake read on an item set to nil,
			// yields null. The cast still succeeds, and the field read then throws
			// NullReferenceException.
			obj = ToLua.ToObject(L, 1);
			UIItemShake uIItemShake = (UIItemShake)obj;
			bool mIsVerticalShake = uIItemShake.mIsVerticalShake;
			LuaDLL.lua_pushboolean(L, mIsVerticalShake);
			result = 1;
		}
		catch (Exception e)
		{
			// When obj is null the error reads as a Lua-style nil-index message. Any other
			// failure, such as a receiver of the wrong type, passes the exception's message
			// through. Every accessor below uses the same pattern.
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index mIsVerticalShake on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_mIsHorizontalShake(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			UIItemShake uIItemShake = (UIItemShake)obj;
			bool mIsHorizontalShake = uIItemShake.mIsHorizontalShake;
			LuaDLL.lua_pushboolean(L, mIsHorizontalShake);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index mIsHorizontalShake on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_mIsRandomShake(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			UIItemShake uIItemShake = (UIItemShake)obj;
			bool mIsRandomShake = uIItemShake.mIsRandomShake;
			LuaDLL.lua_pushboolean(L, mIsRandomShake);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index mIsRandomShake on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_mIsAllShake(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			UIItemShake uIItemShake = (UIItemShake)obj;
			bool mIsAllShake = uIItemShake.mIsAllShake;
			LuaDLL.lua_pushboolean(L, mIsAllShake);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index mIsAllShake on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_mShakeWeight(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			UIItemShake uIItemShake = (UIItemShake)obj;
			float mShakeWeight = uIItemShake.mShakeWeight;
			// The float is widened to double for Lua's number type. This is exact, so a value such
			// as 0.1f comes back as 0.100000001490116, not 0.1.
			LuaDLL.lua_pushnumber(L, (double)mShakeWeight);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index mShakeWeight on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_mShakeTimes(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			UIItemShake uIItemShake = (UIItemShake)obj;
			int mShakeTimes = uIItemShake.mShakeTimes;
			// mShakeTimes is pushed as a Lua integer, unlike the float fields, which go through
			// lua_pushnumber.
			LuaDLL.lua_pushinteger(L, mShakeTimes);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index mShakeTimes on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_mShakeTimePerOnce(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			UIItemShake uIItemShake = (UIItemShake)obj;
			float mShakeTimePerOnce = uIItemShake.mShakeTimePerOnce;
			LuaDLL.lua_pushnumber(L, (double)mShakeTimePerOnce);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index mShakeTimePerOnce on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_mMinShakeDeltaTime(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			UIItemShake uIItemShake = (UIItemShake)obj;
			float mMinShakeDeltaTime = uIItemShake.mMinShakeDeltaTime;
			LuaDLL.lua_pushnumber(L, (double)mMinShakeDeltaTime);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index mMinShakeDeltaTime on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_mMaxShakeDeltaTime(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			UIItemShake uIItemShake = (UIItemShake)obj;
			float mMaxShakeDeltaTime = uIItemShake.mMaxShakeDeltaTime;
			LuaDLL.lua_pushnumber(L, (double)mMaxShakeDeltaTime);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index mMaxShakeDeltaTime on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_mIsAutoShake(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			UIItemShake uIItemShake = (UIItemShake)obj;
			bool mIsAutoShake = uIItemShake.mIsAutoShake;
			LuaDLL.lua_pushboolean(L, mIsAutoShake);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index mIsAutoShake on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_mIsVerticalShake(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			UIItemShake uIItemShake = (UIItemShake)obj;
			// luaL_checkboolean requires an actual Lua boolean at index 2. A missing value or a
			// non-boolean such as 1 or "true" raises a Lua error, and the field keeps its previous
			// value.
			bool mIsVerticalShake = LuaDLL.luaL_checkboolean(L, 2);
			uIItemShake.mIsVerticalShake = mIsVerticalShake;
			// Setters return zero because an assignment produces no Lua values.
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index mIsVerticalShake on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_mIsHorizontalShake(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			UIItemShake uIItemShake = (UIItemShake)obj;
			bool mIsHorizontalShake = LuaDLL.luaL_checkboolean(L, 2);
			uIItemShake.mIsHorizontalShake = mIsHorizontalShake;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index mIsHorizontalShake on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_mIsRandomShake(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			UIItemShake uIItemShake = (UIItemShake)obj;
			bool mIsRandomShake = LuaDLL.luaL_checkboolean(L, 2);
			uIItemShake.mIsRandomShake = mIsRandomShake;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index mIsRandomShake on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_mIsAllShake(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			UIItemShake uIItemShake = (UIItemShake)obj;
			bool mIsAllShake = LuaDLL.luaL_checkboolean(L, 2);
			uIItemShake.mIsAllShake = mIsAllShake;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index mIsAllShake on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_mShakeWeight(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			UIItemShake uIItemShake = (UIItemShake)obj;
			// The double from Lua is narrowed to float, so precision beyond float's roughly seven
			// significant digits is lost. A non-numeric argument makes luaL_checknumber raise an
			// error before the field is touched.
			float mShakeWeight = (float)LuaDLL.luaL_checknumber(L, 2);
			uIItemShake.mShakeWeight = mShakeWeight;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index mShakeWeight on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_mShakeTimes(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			UIItemShake uIItemShake = (UIItemShake)obj;
			// The cast truncates toward zero, so 2.9 stores 2 and -1.5 stores -1. No rounding or
			// range check takes place.
			int mShakeTimes = (int)LuaDLL.luaL_checknumber(L, 2);
			uIItemShake.mShakeTimes = mShakeTimes;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index mShakeTimes on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_mShakeTimePerOnce(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			UIItemShake uIItemShake = (UIItemShake)obj;
			// The value is narrowed to float like mShakeWeight. No check ties it to the other
			// timing fields.
			float mShakeTimePerOnce = (float)LuaDLL.luaL_checknumber(L, 2);
			uIItemShake.mShakeTimePerOnce = mShakeTimePerOnce;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index mShakeTimePerOnce on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_mMinShakeDeltaTime(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			UIItemShake uIItemShake = (UIItemShake)obj;
			// Nothing here keeps mMinShakeDeltaTime at or below mMaxShakeDeltaTime, so Lua can
			// assign either one independently and in any order.
			float mMinShakeDeltaTime = (float)LuaDLL.luaL_checknumber(L, 2);
			uIItemShake.mMinShakeDeltaTime = mMinShakeDeltaTime;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index mMinShakeDeltaTime on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_mMaxShakeDeltaTime(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			UIItemShake uIItemShake = (UIItemShake)obj;
			// Whatever number Lua passes is stored as is after narrowing to float, whether it is
			// zero or negative.
			float mMaxShakeDeltaTime = (float)LuaDLL.luaL_checknumber(L, 2);
			uIItemShake.mMaxShakeDeltaTime = mMaxShakeDeltaTime;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index mMaxShakeDeltaTime on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_mIsAutoShake(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			UIItemShake uIItemShake = (UIItemShake)obj;
			// The value goes straight into the field with no further handling here, so any effect
			// depends on how UIItemShake reads mIsAutoShake.
			bool mIsAutoShake = LuaDLL.luaL_checkboolean(L, 2);
			uIItemShake.mIsAutoShake = mIsAutoShake;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index mIsAutoShake on a nil value" : e.Message);
		}
		return result;
	}
}
