/*
 * Exposes AtkValue to Lua as a class with a zero-argument New and five methods. Each method is a
 * static callback that checks the Lua stack, calls the AtkValue method of the same name, and turns
 * any failure into a Lua error. Register has to run on a LuaState before scripts can call
 * AtkValue.New. Every method takes exactly the object and one argument, and gives Lua nothing
 * back.
 */
using System;
using LuaInterface;

/// <summary>
/// Lets TableValues.lua build an AtkValue while it parses an effect table string.
/// </summary>
public class AtkValueWrap
{
	public static void Register(LuaState L)
	{
		// Everything registered until EndClass goes into this class's Lua table, with
		// System.Object given as the base type.
		L.BeginClass(typeof(AtkValue), typeof(System.Object), null);
		L.RegFunction("New", _CreateAtkValue);
		L.RegFunction("SetAnitamtionName", SetAnitamtionName);
		L.RegFunction("AddDatas", AddDatas);
		L.RegFunction("SetMaxRoundTime", SetMaxRoundTime);
		L.RegFunction("SetAtkPoint", SetAtkPoint);
		L.RegFunction("AddAtkValues", AddAtkValues);
		L.RegFunction("__tostring", ToLua.op_ToString);
		L.EndClass();
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateAtkValue(IntPtr L)
	{
		try
		{
			// The number of values Lua passed; New with any argument at all is refused.
			int count = LuaDLL.lua_gettop(L);

			if (count == 0)
			{
				AtkValue obj = new AtkValue();
				ToLua.PushObject(L, obj);
				return 1;
			}
			else
			{
				return LuaDLL.luaL_throw(L, "invalid arguments to ctor method: AtkValue.New");
			}
		}
		catch (Exception e)
		{
			// Exceptions from the checks or the constructor become a Lua error here instead of
			// leaving the callback.
			return LuaDLL.toluaL_exception(L, e, null);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetAnitamtionName(IntPtr L)
	{
		try
		{
			// Two values are required: the object at index 1, where a colon call puts it, and the
			// name. A dot call without the object fails this check.
			ToLua.CheckArgsCount(L, 2);
			AtkValue obj = (AtkValue)ToLua.CheckObject(L, 1, typeof(AtkValue));
			string name = ToLua.CheckString(L, 2);
			obj.SetAnitamtionName(name);
			// Zero is the count of values returned to Lua.
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, null);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int AddDatas(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			AtkValue obj = (AtkValue)ToLua.CheckObject(L, 1, typeof(AtkValue));
			TableValue value = (TableValue)ToLua.CheckObject(L, 2, typeof(TableValue));
			obj.AddDatas(value);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, null);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetMaxRoundTime(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			AtkValue obj = (AtkValue)ToLua.CheckObject(L, 1, typeof(AtkValue));
			string time = ToLua.CheckString(L, 2);
			obj.SetMaxRoundTime(time);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, null);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetAtkPoint(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			AtkValue obj = (AtkValue)ToLua.CheckObject(L, 1, typeof(AtkValue));
			string point = ToLua.CheckString(L, 2);
			obj.SetAtkPoint(point);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, null);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int AddAtkValues(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			AtkValue obj = (AtkValue)ToLua.CheckObject(L, 1, typeof(AtkValue));
			TableValue value = (TableValue)ToLua.CheckObject(L, 2, typeof(TableValue));
			obj.AddAtkValues(value);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, null);
		}
	}
}
