/*
 * Binds PathEvent to Lua, with ToString and equality as functions and path, type and state as
 * fields. Getters push the field and return 1; setters check the new value in slot 2, store it and
 * return 0. Exceptions go to toluaL_exception, with a nil-index message when self is nil.
 */
using System;
using LuaInterface;

public class PathEventWrap
{
	public static void Register(LuaState L)
	{
		L.BeginClass(typeof(PathEvent), typeof(MapEventBase), null);
		L.RegFunction("ToString", ToString);
		L.RegFunction("__eq", op_Equality);
		L.RegFunction("__tostring", ToLua.op_ToString);
		L.RegVar("path", get_path, set_path);
		L.RegVar("type", get_type, set_type);
		L.RegVar("state", get_state, set_state);
		L.EndClass();
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ToString(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			// CheckObject rejects a self that is not a PathEvent, unlike the field accessors,
			// which use ToObject.
			PathEvent obj = (PathEvent)ToLua.CheckObject(L, 1, typeof(PathEvent));
			string ret = obj.ToString();
			// The string built by PathEvent.ToString is pushed as a Lua string.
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
	static int get_path(IntPtr L)
	{
		object o = null;

		try
		{
			// A nil self casts to null, so reading the field throws and the catch reports it as a
			// nil index.
			o = ToLua.ToObject(L, 1);
			PathEvent obj = (PathEvent)o;
			MapPath ret = obj.path;
			ToLua.Push(L, (UnityEngine.Object)ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index path on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_type(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			PathEvent obj = (PathEvent)o;
			MapPath.PathType ret = obj.type;
			// Boxed as Enum to pick ToLua's enum overload of Push.
			ToLua.Push(L, (Enum)ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index type on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_state(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			PathEvent obj = (PathEvent)o;
			MapPath.PathState ret = obj.state;
			ToLua.Push(L, (Enum)ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index state on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_path(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			PathEvent obj = (PathEvent)o;
			// CheckUnityObject checks the new value against MapPath before storing it.
			MapPath value = (MapPath)ToLua.CheckUnityObject(L, 2, typeof(MapPath));
			obj.path = value;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index path on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_type(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			PathEvent obj = (PathEvent)o;
			// CheckObject checks the value against the enum type, then it is unboxed to PathType.
			MapPath.PathType value = (MapPath.PathType)ToLua.CheckObject(L, 2, typeof(MapPath.PathType));
			obj.type = value;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index type on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_state(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			PathEvent obj = (PathEvent)o;
			MapPath.PathState value = (MapPath.PathState)ToLua.CheckObject(L, 2, typeof(MapPath.PathState));
			obj.state = value;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index state on a nil value" : e.Message);
		}
	}
}
