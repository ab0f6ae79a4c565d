/*
 * Registers HurtValue as a Lua class with a no-argument constructor New and three setters, each
 * taking the instance and one string. Lua creates an object with HurtValue.New() and fills it with
 * colon calls such as obj:SetBone(name). __tostring lets print show the object through
 * ToLua.op_ToString.
 */
using System;
using LuaInterface;

/// <summary>
/// Lets TableValues.lua build a HurtValue while it parses an effect table string.
/// </summary>
public class HurtValueWrap
{
	public static void Register(LuaState L)
	{
		L.BeginClass(typeof(HurtValue), typeof(System.Object), null);
		L.RegFunction("New", _CreateHurtValue);
		L.RegFunction("SetID", SetID);
		L.RegFunction("SetLast", SetLast);
		L.RegFunction("SetBone", SetBone);
		L.RegFunction("__tostring", ToLua.op_ToString);
		L.EndClass();
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateHurtValue(IntPtr L)
	{
		try
		{
			int count = LuaDLL.lua_gettop(L);

			// Only the empty call constructs; HurtValue.New(1), or any other argument, raises the
			// error below instead of being ignored.
			if (count == 0)
			{
				HurtValue obj = new HurtValue();
				// PushObject hands the new object to Lua as its one return value.
				ToLua.PushObject(L, obj);
				return 1;
			}
			else
			{
				return LuaDLL.luaL_throw(L, "invalid arguments to ctor method: HurtValue.New");
			}
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, null);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetID(IntPtr L)
	{
		try
		{
			// Exactly two arguments are required: the instance from a colon call and the id
			// string.
			ToLua.CheckArgsCount(L, 2);
			HurtValue obj = (HurtValue)ToLua.CheckObject(L, 1, typeof(HurtValue));
			string id = ToLua.CheckString(L, 2);
			obj.SetID(id);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, null);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetLast(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			HurtValue obj = (HurtValue)ToLua.CheckObject(L, 1, typeof(HurtValue));
			string last = ToLua.CheckString(L, 2);
			obj.SetLast(last);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, null);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetBone(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			HurtValue obj = (HurtValue)ToLua.CheckObject(L, 1, typeof(HurtValue));
			string bone = ToLua.CheckString(L, 2);
			obj.SetBone(bone);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, null);
		}
	}
}
