/*
 * Registers MoveValues with the Lua state under its own type name, with no base but System.Object.
 * A script creates one with New, fills it through AddValue with TableValue objects, and can print
 * it, since __tostring goes through ToLua.op_ToString. Each callback reads its arguments from the
 * Lua stack and returns how many results it pushed.
 */
using System;
using LuaInterface;

/// <summary>
/// Lets TableValues.lua build a MoveValues while it parses an effect table string.
/// </summary>
public class MoveValuesWrap
{
	public static void Register(LuaState L)
	{
		L.BeginClass(typeof(MoveValues), typeof(System.Object), null);
		L.RegFunction("New", _CreateMoveValues);
		L.RegFunction("AddValue", AddValue);
		L.RegFunction("__tostring", ToLua.op_ToString);
		L.EndClass();
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateMoveValues(IntPtr L)
	{
		try
		{
			// New takes no arguments. lua_gettop counts what the call passed, so MoveValues.New()
			// pushes one fresh object and MoveValues.New(x) raises the ctor error.
			int count = LuaDLL.lua_gettop(L);

			if (count == 0)
			{
				MoveValues obj = new MoveValues();
				ToLua.PushObject(L, obj);
				return 1;
			}
			else
			{
				return LuaDLL.luaL_throw(L, "invalid arguments to ctor method: MoveValues.New");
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
			MoveValues obj = (MoveValues)ToLua.CheckObject(L, 1, typeof(MoveValues));
			// Argument 2 must already be a TableValue object, such as one made through
			// TableValueWrap's New. Returning 0 tells Lua the call gives back nothing.
			TableValue value = (TableValue)ToLua.CheckObject(L, 2, typeof(TableValue));
			obj.AddValue(value);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, null);
		}
	}
}
