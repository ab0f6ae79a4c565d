/*
 * Exposes AnimEvent to Lua through the ToLua binding layer. Register declares the class as a
 * subclass of MapEventBase and binds ToString, equality and two property accessors. Each callback
 * reads its arguments from the Lua stack, calls into the C# object, pushes any result and returns
 * how many values it pushed. Exceptions are caught and handed to toluaL_exception, which turns
 * them into a Lua error.
 */
using System;
using UnityEngine;

public class AnimEventWrap
{
	public AnimEventWrap()
	{
	}

	public static void Register(LuaInterface.LuaState L)
	{
		// BeginClass opens the class that the following RegFunction and RegVar calls register
		// into, so it must come first and EndClass must close it last.
		L.BeginClass(typeof(AnimEvent), typeof(MapEventBase), null);
		L.RegFunction("ToString", new LuaInterface.LuaCSFunction(AnimEventWrap.ToString));
		L.RegFunction("__eq", new LuaInterface.LuaCSFunction(AnimEventWrap.op_Equality));
		// __tostring goes through the shared ToLua helper, not the ToString wrapper defined below.
		L.RegFunction("__tostring", new LuaInterface.LuaCSFunction(LuaInterface.ToLua.op_ToString));
		// RegVar pairs a getter and a setter so Lua scripts can read and assign animator as if it
		// were a plain field.
		L.RegVar("animator", new LuaInterface.LuaCSFunction(AnimEventWrap.get_animator), new LuaInterface.LuaCSFunction(AnimEventWrap.set_animator));
		L.RegVar("animName", new LuaInterface.LuaCSFunction(AnimEventWrap.get_animName), new LuaInterface.LuaCSFunction(AnimEventWrap.set_animName));
		L.EndClass();
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int ToString(IntPtr L)
	{
		int result;
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			// CheckObject raises a Lua error when argument 1 is not an AnimEvent.
			AnimEvent animEvent = (AnimEvent)LuaInterface.ToLua.CheckObject(L, 1, typeof(AnimEvent));
			string s = animEvent.ToString();
			LuaInterface.LuaDLL.lua_pushstring(L, s);
			// The return value is the number of values pushed onto the Lua stack.
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int op_Equality(IntPtr L)
	{
		int result;
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			UnityEngine.Object lhs = (UnityEngine.Object)LuaInterface.ToLua.ToObject(L, 1);
			UnityEngine.Object rhs = (UnityEngine.Object)LuaInterface.ToLua.ToObject(L, 2);
			// UnityEngine.Object's overloaded == also treats a destroyed object as equal to null.
			bool b = lhs == rhs;
			LuaInterface.LuaDLL.lua_pushboolean(L, b);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_animator(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			// Getters and setters use ToObject without a type check, so obj stays null for a nil
			// receiver; the catch uses that to report a nil-index message.
			obj = LuaInterface.ToLua.ToObject(L, 1);
			AnimEvent animEvent = (AnimEvent)obj;
			MapAnimation mapAnimation = animEvent.animator;
			// The cast to UnityEngine.Object selects the Push overload for Unity objects.
			LuaInterface.ToLua.Push(L, (UnityEngine.Object)mapAnimation);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index animator on a nil value" : e.Message);
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_animName(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			AnimEvent animEvent = (AnimEvent)obj;
			string animName = animEvent.animName;
			LuaInterface.LuaDLL.lua_pushstring(L, animName);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index animName on a nil value" : e.Message);
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int set_animator(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			AnimEvent animEvent = (AnimEvent)obj;
			MapAnimation animator = (MapAnimation)LuaInterface.ToLua.CheckUnityObject(L, 2, typeof(MapAnimation));
			animEvent.animator = animator;
			// Setters push nothing, so they return 0.
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index animator on a nil value" : e.Message);
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int set_animName(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			AnimEvent animEvent = (AnimEvent)obj;
			// CheckString raises a Lua error when argument 2 is not a string.
			string animName = LuaInterface.ToLua.CheckString(L, 2);
			animEvent.animName = animName;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index animName on a nil value" : e.Message);
		}
		return result;
	}
}
