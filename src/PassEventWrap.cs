/*
 * Registers PassEvent with Lua as a MapEventBase subclass that adds only equality and string
 * conversion.
 */
using System;
using LuaInterface;

public class PassEventWrap
{
	public static void Register(LuaState L)
	{
		L.BeginClass(typeof(PassEvent), typeof(MapEventBase), null);
		L.RegFunction("__eq", op_Equality);
		L.RegFunction("__tostring", ToLua.op_ToString);
		L.EndClass();
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int op_Equality(IntPtr L)
	{
		try
		{
			// Both operands come off the Lua stack unchecked; a value that is not a Unity object
			// throws on the cast.
			ToLua.CheckArgsCount(L, 2);
			UnityEngine.Object left = (UnityEngine.Object)ToLua.ToObject(L, 1);
			UnityEngine.Object right = (UnityEngine.Object)ToLua.ToObject(L, 2);
			// Unity's == treats a destroyed object as equal to nil.
			bool equal = left == right;
			LuaDLL.lua_pushboolean(L, equal);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, null);
		}
	}
}
