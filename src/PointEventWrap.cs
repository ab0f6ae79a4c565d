/*
 * Binds PointEvent to Lua, with ToString and equality as functions and point and state as fields.
 * Getters take self with ToObject and push one value; setters type-check slot 2 and store it.
 * Failures go to toluaL_exception, with a nil-index message when self is nil.
 */
using System;
using LuaInterface;

public class PointEventWrap
{
	public static void Register(LuaState L)
	{
		L.BeginClass(typeof(PointEvent), typeof(MapEventBase), null);
		L.RegFunction("ToString", ToString);
		L.RegFunction("__eq", op_Equality);
		L.RegFunction("__tostring", ToLua.op_ToString);
		L.RegVar("point", get_point, set_point);
		L.RegVar("state", get_state, set_state);
		L.EndClass();
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ToString(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			// CheckObject rejects a self that is not a PointEvent.
			PointEvent obj = (PointEvent)ToLua.CheckObject(L, 1, typeof(PointEvent));
			string ret = obj.ToString();
			// Pushed as a Lua string; this is the one return value.
			LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, null);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int op_Equality(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			UnityEngine.Object left = (UnityEngine.Object)ToLua.ToObject(L, 1);
			UnityEngine.Object right = (UnityEngine.Object)ToLua.ToObject(L, 2);
			// Unity's == makes a destroyed event equal to nil.
			bool equal = left == right;
			LuaDLL.lua_pushboolean(L, equal);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, null);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_point(IntPtr L)
	{
		object o = null;

		try
		{
			// A nil self casts to null; the field read then throws and is reported as a nil index.
			o = ToLua.ToObject(L, 1);
			PointEvent obj = (PointEvent)o;
			MapPoint ret = obj.point;
			ToLua.Push(L, (UnityEngine.Object)ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index point on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_state(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			PointEvent obj = (PointEvent)o;
			MapPoint.PointState ret = obj.state;
			// Boxed as Enum to pick ToLua's enum overload of Push.
			ToLua.Push(L, (Enum)ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index state on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_point(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			PointEvent obj = (PointEvent)o;
			// Checks the new value against MapPoint before storing it.
			MapPoint value = (MapPoint)ToLua.CheckUnityObject(L, 2, typeof(MapPoint));
			obj.point = value;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index point on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_state(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			PointEvent obj = (PointEvent)o;
			// Checks the value against PointState, then unboxes it.
			MapPoint.PointState value = (MapPoint.PointState)ToLua.CheckObject(L, 2, typeof(MapPoint.PointState));
			obj.state = value;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index state on a nil value" : e.Message);
		}
	}
}
