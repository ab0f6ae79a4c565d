/*
 * Registers HurtValues as a Lua class with a no-argument New and AddValue, which takes the
 * instance and a HurtValue.
 */
using System;
using LuaInterface;

/// <summary>
/// Lets TableValues.lua build a HurtValues while it parses an effect table string.
/// </summary>
public class HurtValuesWrap
{
	public static void Register(LuaState L)
	{
		L.BeginClass(typeof(HurtValues), typeof(System.Object), null);
		L.RegFunction("New", _CreateHurtValues);
		L.RegFunction("AddValue", AddValue);
		L.RegFunction("__tostring", ToLua.op_ToString);
		L.EndClass();
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateHurtValues(IntPtr L)
	{
		try
		{
			int count = LuaDLL.lua_gettop(L);

			// Passing any argument to New raises a Lua error instead of being ignored.
			if (count == 0)
			{
				HurtValues obj = new HurtValues();
				ToLua.PushObject(L, obj);
				return 1;
			}
			else
			{
				return LuaDLL.luaL_throw(L, "invalid arguments to ctor method: HurtValues.New");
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
			HurtValues obj = (HurtValues)ToLua.CheckObject(L, 1, typeof(HurtValues));
			// Argument 2 must be a HurtValue object, such as one from HurtValue.New; any other
			// value raises a Lua error.
			HurtValue values = (HurtValue)ToLua.CheckObject(L, 2, typeof(HurtValue));
			obj.AddValue(values);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, null);
		}
	}
}
