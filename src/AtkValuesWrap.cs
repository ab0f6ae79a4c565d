/*
 * Exposes AtkValues to Lua with a zero-argument New and AddValue, in the same pattern as the
 * AtkValue binding: stack checks, then the C# call, with exceptions turned into Lua errors.
 */
using System;
using LuaInterface;

/// <summary>
/// Lets TableValues.lua build an AtkValues while it parses an effect table string.
/// </summary>
public class AtkValuesWrap
{
	public static void Register(LuaState L)
	{
		L.BeginClass(typeof(AtkValues), typeof(System.Object), null);
		L.RegFunction("New", _CreateAtkValues);
		L.RegFunction("AddValue", AddValue);
		L.RegFunction("__tostring", ToLua.op_ToString);
		L.EndClass();
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateAtkValues(IntPtr L)
	{
		try
		{
			int count = LuaDLL.lua_gettop(L);

			if (count == 0)
			{
				AtkValues obj = new AtkValues();
				ToLua.PushObject(L, obj);
				return 1;
			}
			else
			{
				return LuaDLL.luaL_throw(L, "invalid arguments to ctor method: AtkValues.New");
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
			// AddValue wants the list at index 1 and an AtkValue at index 2; any other object type
			// there makes CheckObject raise a Lua error.
			ToLua.CheckArgsCount(L, 2);
			AtkValues obj = (AtkValues)ToLua.CheckObject(L, 1, typeof(AtkValues));
			AtkValue value = (AtkValue)ToLua.CheckObject(L, 2, typeof(AtkValue));
			obj.AddValue(value);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, null);
		}
	}
}
