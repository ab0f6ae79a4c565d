/*
 * Exposes the UIClickEffect component to Lua through the ToLua binding layer. Register declares
 * the Lua class with MonoBehaviour as its base, then attaches one method, the equality and string
 * metamethods, and five fields backed by getter/setter callbacks. Each callback reads its
 * arguments off the Lua stack, touches the component or its static flags, and returns how many
 * values it pushed: 1 for getters and equality, 0 for setters and the method. Any exception is
 * caught and passed to toluaL_exception so that it surfaces as a Lua error.
 */
using System;
using LuaInterface;

public class UIClickEffectWrap
{
	public static void Register(LuaState L)
	{
		// BeginClass and EndClass must bracket the registrations, because everything registered
		// between them lands on the UIClickEffect table.
		L.BeginClass(typeof(UIClickEffect), typeof(UnityEngine.MonoBehaviour), null);
		L.RegFunction("SetClickEffectEnable", SetClickEffectEnable);
		L.RegFunction("__eq", op_Equality);
		L.RegFunction("__tostring", ToLua.op_ToString);
		// bShowClickEffect and st_b_showEffect are static on UIClickEffect, so their callbacks
		// never read an instance, while the other three fields go through the object in stack slot
		// 1.
		L.RegVar("bShowClickEffect", get_bShowClickEffect, set_bShowClickEffect);
		L.RegVar("effectGoPath", get_effectGoPath, set_effectGoPath);
		L.RegVar("destroyDelay", get_destroyDelay, set_destroyDelay);
		L.RegVar("effectGo", get_effectGo, set_effectGo);
		L.RegVar("st_b_showEffect", get_st_b_showEffect, set_st_b_showEffect);
		L.EndClass();
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int SetClickEffectEnable(IntPtr L)
	{
		int result;
		try
		{
			// Exactly two arguments are required, which matches a colon call such as
			// obj:SetClickEffectEnable(true), where the component itself fills slot 1.
			ToLua.CheckArgsCount(L, 2);
			// CheckObject rejects a slot 1 value that is not a UIClickEffect, raising a Lua error
			// before the method runs.
			UIClickEffect uIClickEffect = (UIClickEffect)ToLua.CheckObject(L, 1, typeof(UIClickEffect));
			bool bEnable = LuaDLL.luaL_checkboolean(L, 2);
			uIClickEffect.SetClickEffectEnable(bEnable);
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
			UnityEngine.Object x = (UnityEngine.Object)ToLua.ToObject(L, 1);
			UnityEngine.Object y = (UnityEngine.Object)ToLua.ToObject(L, 2);
			// This uses UnityEngine.Object's overloaded ==, so a destroyed component compares
			// equal to nil rather than being compared by reference alone.
			bool flag = x == y;
			LuaDLL.lua_pushboolean(L, flag);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_bShowClickEffect(IntPtr L)
	{
		int result;
		try
		{
			// This is a static getter, so any instance passed in slot 1 is ignored.
			LuaDLL.lua_pushboolean(L, UIClickEffect.bShowClickEffect);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_effectGoPath(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			// ToObject does no type check. A nil self leaves obj null, the member access throws,
			// and the catch reports "attempt to index ... on a nil value". A value of the wrong
			// type fails the cast instead, and the exception's own message is reported.
			obj = ToLua.ToObject(L, 1);
			UIClickEffect uIClickEffect = (UIClickEffect)obj;
			string s = uIClickEffect.effectGoPath;
			LuaDLL.lua_pushstring(L, s);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index effectGoPath on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_destroyDelay(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			UIClickEffect uIClickEffect = (UIClickEffect)obj;
			float d = uIClickEffect.destroyDelay;
			// The float widens to a Lua number without loss.
			LuaDLL.lua_pushnumber(L, (double)d);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index destroyDelay on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_effectGo(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			UIClickEffect uIClickEffect = (UIClickEffect)obj;
			UnityEngine.GameObject effectGo = uIClickEffect.effectGo;
			ToLua.Push(L, effectGo);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index effectGo on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_st_b_showEffect(IntPtr L)
	{
		int result;
		try
		{
			LuaDLL.lua_pushboolean(L, UIClickEffect.st_b_showEffect);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_bShowClickEffect(IntPtr L)
	{
		int result;
		try
		{
			// For field assignment the new value sits in slot 2, even for this static field, and
			// slot 1 is not read.
			bool bShowClickEffect = LuaDLL.luaL_checkboolean(L, 2);
			UIClickEffect.bShowClickEffect = bShowClickEffect;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_effectGoPath(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			UIClickEffect uIClickEffect = (UIClickEffect)obj;
			// CheckString raises a Lua error if slot 2 cannot be read as a string, and
			// effectGoPath stays unchanged because the assignment is never reached.
			string effectGoPath = ToLua.CheckString(L, 2);
			uIClickEffect.effectGoPath = effectGoPath;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index effectGoPath on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_destroyDelay(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			UIClickEffect uIClickEffect = (UIClickEffect)obj;
			// Lua numbers are doubles, so the value is narrowed to float; 0.1, for example, is
			// stored as the nearest float, about 0.100000001.
			float destroyDelay = (float)LuaDLL.luaL_checknumber(L, 2);
			uIClickEffect.destroyDelay = destroyDelay;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index destroyDelay on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_effectGo(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			UIClickEffect uIClickEffect = (UIClickEffect)obj;
			// The new value must pass CheckUnityObject's type check for GameObject before it
			// replaces effectGo.
			UnityEngine.GameObject effectGo = (UnityEngine.GameObject)ToLua.CheckUnityObject(L, 2, typeof(UnityEngine.GameObject));
			uIClickEffect.effectGo = effectGo;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index effectGo on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_st_b_showEffect(IntPtr L)
	{
		int result;
		try
		{
			// This follows the same pattern as the other static setter: only slot 2 is read.
			bool st_b_showEffect = LuaDLL.luaL_checkboolean(L, 2);
			UIClickEffect.st_b_showEffect = st_b_showEffect;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
}
