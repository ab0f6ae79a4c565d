/*
 * Registers TableValue with the Lua state under its own type name, with no base but System.Object.
 * A script makes an empty TableValue with New, appends strings to it with AddValue, and can print
 * it through op_ToString. MoveValuesWrap's AddValue then takes the finished object.
 */
using System;
using LuaInterface;

/// <summary>
/// Lets TableValues.lua build a TableValue while it parses an effect table string.
/// </summary>
public class TableValueWrap
{
	public static void Register(LuaState L)
	{
		L.BeginClass(typeof(TableValue), typeof(System.Object), null);
		L.RegFunction("New", _CreateTableValue);
		L.RegFunction("AddValue", AddValue);
		L.RegFunction("__tostring", ToLua.op_ToString);
		L.EndClass();
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateTableValue(IntPtr L)
	{
		try
		{
			// Only a call with no arguments builds an object. For example, TableValue.New() pushes
			// one, while TableValue.New("a") falls to luaL_throw.
			int count = LuaDLL.lua_gettop(L);

			if (count == 0)
			{
				TableValue obj = new TableValue();
				ToLua.PushObject(L, obj);
				return 1;
			}
			else
			{
				return LuaDLL.luaL_throw(L, "invalid arguments to ctor method: TableValue.New");
			}
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, null);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int AddValue(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			TableValue obj = (TableValue)ToLua.CheckObject(L, 1, typeof(TableValue));
			// The value is read as a string, so a TableValue collects raw strings, while a
			// MoveValues collects whole TableValue objects.
			string value = ToLua.CheckString(L, 2);
			obj.AddValue(value);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, null);
		}
	}
}
