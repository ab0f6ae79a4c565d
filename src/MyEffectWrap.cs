/*
 * Exposes MyEffect to Lua scripts through tolua. Register opens a class binding with
 * UnityEngine.MonoBehaviour as its base, maps each Lua-visible name to one of the static callbacks
 * below, then closes the binding. Each callback reads its arguments from the Lua stack, calls or
 * reads the matching MyEffect member, pushes any result, and returns how many values it pushed.
 * Method callbacks check the argument count and the type of the instance. Field accessors only
 * cast the first argument. Every callback body sits in a try block whose catch hands the exception
 * to toluaL_exception and returns what that produces.
 */
using System;
using LuaInterface;

public class MyEffectWrap
{
	public MyEffectWrap()
	{
	}

	/// <summary>
	/// Every RegFunction and RegVar call must sit between BeginClass and EndClass. Entries
	/// registered outside that bracket would not belong to the MyEffect table.
	/// </summary>
	public static void Register(LuaState L)
	{
		L.BeginClass(typeof(MyEffect), typeof(UnityEngine.MonoBehaviour));
		L.RegFunction("IsLoop", IsLoop);
		L.RegFunction("Sample", Sample);
		L.RegFunction("SetDelay", SetDelay);
		L.RegFunction("SetPlaySpeed", SetPlaySpeed);
		L.RegFunction("Pause", Pause);
		L.RegFunction("Resume", Resume);
		// Binding __eq makes Lua's == on two MyEffect values go through op_Equality below. This
		// uses Unity's object comparison rather than the default userdata comparison.
		L.RegFunction("__eq", op_Equality);
		L.RegFunction("__tostring", ToLua.op_ToString);
		// RegVar pairs a getter with a setter. Every field listed here gets both, so all nine are
		// readable and writable from Lua.
		L.RegVar("fDuration", get_fDuration, set_fDuration);
		L.RegVar("bSmoothDestroy", get_bSmoothDestroy, set_bSmoothDestroy);
		L.RegVar("nPoolId", get_nPoolId, set_nPoolId);
		L.RegVar("childParticleList", get_childParticleList, set_childParticleList);
		L.RegVar("childAnimationList", get_childAnimationList, set_childAnimationList);
		L.RegVar("childAnimatorList", get_childAnimatorList, set_childAnimatorList);
		L.RegVar("childMeshRenderer", get_childMeshRenderer, set_childMeshRenderer);
		L.RegVar("startDelay", get_startDelay, set_startDelay);
		L.RegVar("TurnOn", get_TurnOn, set_TurnOn);
		L.EndClass();
	}

	/// <summary>
	/// MonoPInvokeCallback marks the method as a native-callable LuaCSFunction. This is required
	/// for Lua to invoke a static managed method on ahead-of-time compiled platforms.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int IsLoop(IntPtr L)
	{
		int result;
		try
		{
			// Exactly one argument is expected: the instance from a colon call such as
			// effect:IsLoop(). Any other count raises a Lua error before MyEffect is touched.
			ToLua.CheckArgsCount(L, 1);
			// CheckObject verifies that argument 1 is a MyEffect, unlike the field accessors
			// further down, which only cast.
			MyEffect myEffect = (MyEffect)ToLua.CheckObject(L, 1, typeof(MyEffect));
			bool value = myEffect.IsLoop();
			LuaDLL.lua_pushboolean(L, value);
			// Returning 1 tells Lua that one value, the boolean just pushed, is the call's result.
			result = 1;
		}
		catch (Exception e)
		{
			// The catch turns any managed exception into a Lua error through toluaL_exception,
			// passing no custom message.
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Sample(IntPtr L)
	{
		int result;
		try
		{
			// Two arguments are required: the instance and a time value.
			ToLua.CheckArgsCount(L, 2);
			MyEffect myEffect = (MyEffect)ToLua.CheckObject(L, 1, typeof(MyEffect));
			// luaL_checknumber raises a Lua error for a non-number and yields a double, which is
			// narrowed to float. For example, 0.1 becomes the nearest float to 0.1.
			float t = (float)LuaDLL.luaL_checknumber(L, 2);
			myEffect.Sample(t);
			// Zero return values: the call evaluates to nothing in Lua.
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int SetDelay(IntPtr L)
	{
		int result;
		try
		{
			// Same shape as Sample: instance plus one number narrowed to float, with no return
			// value.
			ToLua.CheckArgsCount(L, 2);
			MyEffect myEffect = (MyEffect)ToLua.CheckObject(L, 1, typeof(MyEffect));
			float t = (float)LuaDLL.luaL_checknumber(L, 2);
			myEffect.SetDelay(t);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int SetPlaySpeed(IntPtr L)
	{
		int result;
		try
		{
			// Same argument handling as SetDelay. The speed value is passed through unchecked for
			// range or sign.
			ToLua.CheckArgsCount(L, 2);
			MyEffect myEffect = (MyEffect)ToLua.CheckObject(L, 1, typeof(MyEffect));
			float t = (float)LuaDLL.luaL_checknumber(L, 2);
			myEffect.SetPlaySpeed(t);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Pause(IntPtr L)
	{
		int result;
		try
		{
			// Pause and Resume take only the instance and return nothing.
			ToLua.CheckArgsCount(L, 1);
			MyEffect myEffect = (MyEffect)ToLua.CheckObject(L, 1, typeof(MyEffect));
			myEffect.Pause();
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Resume(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			MyEffect myEffect = (MyEffect)ToLua.CheckObject(L, 1, typeof(MyEffect));
			myEffect.Resume();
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
			// ToObject performs no type check here. The cast to UnityEngine.Object throws
			// InvalidCastException for a non-Unity object, and the catch below reports it.
			UnityEngine.Object x = (UnityEngine.Object)ToLua.ToObject(L, 1);
			UnityEngine.Object y = (UnityEngine.Object)ToLua.ToObject(L, 2);
			// The operator used is UnityEngine.Object's overloaded ==, not reference equality. The
			// declared types select it at compile time.
			bool value = x == y;
			LuaDLL.lua_pushboolean(L, value);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_fDuration(IntPtr L)
	{
		// obj is declared outside the try so the catch can tell whether the instance was obtained
		// before the failure.
		object obj = null;
		int result;
		try
		{
			// Accessors use ToObject with no type check. A wrong type fails at the cast on the
			// next line, and a null instance fails when the field is read.
			obj = ToLua.ToObject(L, 1);
			MyEffect myEffect = (MyEffect)obj;
			float value = myEffect.fDuration;
			// The float field is widened to a Lua number (double) when pushed.
			LuaDLL.lua_pushnumber(L, value);
			result = 1;
		}
		catch (Exception e)
		{
			// If no instance was found, the message mimics Lua's own wording for indexing nil.
			// Otherwise the exception's message is passed on.
			result = LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index fDuration on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_bSmoothDestroy(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			MyEffect myEffect = (MyEffect)obj;
			bool value = myEffect.bSmoothDestroy;
			LuaDLL.lua_pushboolean(L, value);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index bSmoothDestroy on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_nPoolId(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			MyEffect myEffect = (MyEffect)obj;
			int value = myEffect.nPoolId;
			// nPoolId is pushed with lua_pushinteger because the field is an int, unlike the other
			// numeric fields, which use lua_pushnumber.
			LuaDLL.lua_pushinteger(L, value);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index nPoolId on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_childParticleList(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			MyEffect myEffect = (MyEffect)obj;
			System.Collections.Generic.List<UnityEngine.ParticleSystem> childParticleList = myEffect.childParticleList;
			// PushObject hands the field's List to Lua as an object reference. No conversion to a
			// Lua table happens here.
			ToLua.PushObject(L, childParticleList);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index childParticleList on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_childAnimationList(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			MyEffect myEffect = (MyEffect)obj;
			System.Collections.Generic.List<UnityEngine.Animation> childAnimationList = myEffect.childAnimationList;
			ToLua.PushObject(L, childAnimationList);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index childAnimationList on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_childAnimatorList(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			MyEffect myEffect = (MyEffect)obj;
			System.Collections.Generic.List<UnityEngine.Animator> childAnimatorList = myEffect.childAnimatorList;
			ToLua.PushObject(L, childAnimatorList);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index childAnimatorList on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_childMeshRenderer(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			MyEffect myEffect = (MyEffect)obj;
			System.Collections.Generic.List<UnityEngine.MeshRenderer> childMeshRenderer = myEffect.childMeshRenderer;
			ToLua.PushObject(L, childMeshRenderer);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index childMeshRenderer on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_startDelay(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			MyEffect myEffect = (MyEffect)obj;
			float value = myEffect.startDelay;
			LuaDLL.lua_pushnumber(L, value);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index startDelay on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_TurnOn(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			MyEffect myEffect = (MyEffect)obj;
			bool value = myEffect.TurnOn;
			LuaDLL.lua_pushboolean(L, value);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index TurnOn on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_fDuration(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			MyEffect myEffect = (MyEffect)obj;
			// luaL_checknumber rejects a non-number value argument with a Lua error before the
			// field is assigned.
			float fDuration = (float)LuaDLL.luaL_checknumber(L, 2);
			myEffect.fDuration = fDuration;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index fDuration on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_bSmoothDestroy(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			MyEffect myEffect = (MyEffect)obj;
			// luaL_checkboolean is used for the value, so a non-boolean second argument raises an
			// error before assignment.
			bool bSmoothDestroy = LuaDLL.luaL_checkboolean(L, 2);
			myEffect.bSmoothDestroy = bSmoothDestroy;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index bSmoothDestroy on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_nPoolId(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			MyEffect myEffect = (MyEffect)obj;
			// The double is cast to int, which truncates toward zero. For example, 3.9 becomes 3
			// and -2.7 becomes -2.
			int nPoolId = (int)LuaDLL.luaL_checknumber(L, 2);
			myEffect.nPoolId = nPoolId;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index nPoolId on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_childParticleList(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			MyEffect myEffect = (MyEffect)obj;
			// CheckObject requires argument 2 to be exactly this List element type. A list of
			// another element type raises an error instead of being assigned.
			System.Collections.Generic.List<UnityEngine.ParticleSystem> childParticleList = (System.Collections.Generic.List<UnityEngine.ParticleSystem>)ToLua.CheckObject(L, 2, typeof(System.Collections.Generic.List<UnityEngine.ParticleSystem>));
			myEffect.childParticleList = childParticleList;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index childParticleList on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_childAnimationList(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			MyEffect myEffect = (MyEffect)obj;
			// Same rule as childParticleList, with Animation as the required element type.
			System.Collections.Generic.List<UnityEngine.Animation> childAnimationList = (System.Collections.Generic.List<UnityEngine.Animation>)ToLua.CheckObject(L, 2, typeof(System.Collections.Generic.List<UnityEngine.Animation>));
			myEffect.childAnimationList = childAnimationList;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index childAnimationList on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_childAnimatorList(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			MyEffect myEffect = (MyEffect)obj;
			// Same rule, with Animator as the required element type.
			System.Collections.Generic.List<UnityEngine.Animator> childAnimatorList = (System.Collections.Generic.List<UnityEngine.Animator>)ToLua.CheckObject(L, 2, typeof(System.Collections.Generic.List<UnityEngine.Animator>));
			myEffect.childAnimatorList = childAnimatorList;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index childAnimatorList on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_childMeshRenderer(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			MyEffect myEffect = (MyEffect)obj;
			// Same rule, with MeshRenderer as the required element type.
			System.Collections.Generic.List<UnityEngine.MeshRenderer> childMeshRenderer = (System.Collections.Generic.List<UnityEngine.MeshRenderer>)ToLua.CheckObject(L, 2, typeof(System.Collections.Generic.List<UnityEngine.MeshRenderer>));
			myEffect.childMeshRenderer = childMeshRenderer;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index childMeshRenderer on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_startDelay(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			MyEffect myEffect = (MyEffect)obj;
			// The value is narrowed from double to float, as in set_fDuration.
			float startDelay = (float)LuaDLL.luaL_checknumber(L, 2);
			myEffect.startDelay = startDelay;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index startDelay on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_TurnOn(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			MyEffect myEffect = (MyEffect)obj;
			// The caught message still names TurnOn when the instance is nil, matching the
			// getter's wording.
			bool turnOn = LuaDLL.luaL_checkboolean(L, 2);
			myEffect.TurnOn = turnOn;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index TurnOn on a nil value");
		}
		return result;
	}
}
