/*
 * Exposes the ColorContrast component to Lua through ToLua. Register declares the class with
 * UIEffectShow as its Lua base. It binds three methods, equality, string conversion and three
 * read/write properties to static callbacks. Each callback reads its arguments from the Lua stack
 * by position, with the component at index 1, acts on it, and returns how many values it pushed.
 * Exceptions are caught and reported as Lua errors.
 */
using System;
using DG.Tweening;
using LuaInterface;

public class ColorContrastWrap
{
	public static void Register(LuaState L)
	{
		// Members registered between BeginClass and EndClass go on the ColorContrast table, and
		// UIEffectShow is given as its base type.
		L.BeginClass(typeof(ColorContrast), typeof(UIEffectShow));
		L.RegFunction("OnDown", OnDown);
		L.RegFunction("OnUp", OnUp);
		L.RegFunction("SetShowState", SetShowState);
		// Equality uses UnityEngine.Object's overloaded ==, so in Lua a destroyed component
		// compares equal to a null reference.
		L.RegFunction("__eq", op_Equality);
		L.RegFunction("__tostring", ToLua.op_ToString);
		L.RegVar("time", get_time, set_time);
		L.RegVar("ease", get_ease, set_ease);
		L.RegVar("downValue", get_downValue, set_downValue);
		L.EndClass();
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int OnDown(IntPtr L)
	{
		try
		{
			// Exactly one argument is accepted, so Lua has to call obj:OnDown() with colon syntax
			// to pass the instance as argument 1.
			ToLua.CheckArgsCount(L, 1);
			ColorContrast colorContrast = (ColorContrast)ToLua.CheckObject(L, 1, typeof(ColorContrast));
			colorContrast.OnDown();
			// Zero tells Lua that no results were pushed.
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int OnUp(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			ColorContrast colorContrast = (ColorContrast)ToLua.CheckObject(L, 1, typeof(ColorContrast));
			colorContrast.OnUp();
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int SetShowState(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			ColorContrast colorContrast = (ColorContrast)ToLua.CheckObject(L, 1, typeof(ColorContrast));
			// A non-boolean second argument raises a Lua error here, before SetShowState runs.
			bool flag = LuaDLL.luaL_checkboolean(L, 2);
			colorContrast.SetShowState(flag);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int op_Equality(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			UnityEngine.Object obj = (UnityEngine.Object)ToLua.ToObject(L, 1);
			UnityEngine.Object obj2 = (UnityEngine.Object)ToLua.ToObject(L, 2);
			bool flag = obj == obj2;
			LuaDLL.lua_pushboolean(L, flag);
			// One result, the boolean just pushed, is returned to Lua.
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_time(IntPtr L)
	{
		// obj is declared outside the try so the catch can tell a nil receiver apart from other
		// failures. When ToObject yields null, the cast still succeeds and the field read throws.
		// The error then reads "attempt to index time on a nil value" instead of the raw exception
		// text.
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ColorContrast colorContrast = (ColorContrast)obj;
			float value = colorContrast.time;
			LuaDLL.lua_pushnumber(L, value);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index time on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_ease(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ColorContrast colorContrast = (ColorContrast)obj;
			Ease ease = colorContrast.ease;
			// The value is pushed through the Enum overload rather than as a plain number.
			ToLua.Push(L, (Enum)ease);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index ease on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_downValue(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ColorContrast colorContrast = (ColorContrast)obj;
			float value = colorContrast.downValue;
			LuaDLL.lua_pushnumber(L, value);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index downValue on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_time(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ColorContrast colorContrast = (ColorContrast)obj;
			// luaL_checknumber returns a double, and narrowing it to float can lose precision: 0.1
			// is stored as about 0.100000001.
			float time = (float)LuaDLL.luaL_checknumber(L, 2);
			colorContrast.time = time;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index time on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_ease(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ColorContrast colorContrast = (ColorContrast)obj;
			// Argument 2 is checked against the Ease type, and a value of another type raises a
			// Lua error.
			Ease ease = (Ease)ToLua.CheckObject(L, 2, typeof(Ease));
			colorContrast.ease = ease;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index ease on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_downValue(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ColorContrast colorContrast = (ColorContrast)obj;
			// As in set_time, the Lua double is narrowed to float before it is stored.
			float downValue = (float)LuaDLL.luaL_checknumber(L, 2);
			colorContrast.downValue = downValue;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index downValue on a nil value");
		}
	}
}
