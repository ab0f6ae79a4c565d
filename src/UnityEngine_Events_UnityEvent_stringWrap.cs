/*
 * Registers UnityEvent<string> in Lua under the name UnityEvent_string with AddListener,
 * RemoveListener and Invoke. Each call expects the event at stack slot 1 and one argument at slot
 * 2. Both listener calls go through CheckListener, so a Lua function and a C# UnityAction<string>
 * are accepted alike. Any C# exception is caught and handed to toluaL_exception, so it is reported
 * to the calling script.
 */
using System;
using LuaInterface;

/// <summary>
/// The base class that TMPro_TMP_InputField_SubmitEventWrap names: what a Lua listener on an input field's
/// onSubmit, onEndEdit or onValueChanged uses.
/// </summary>
public class UnityEngine_Events_UnityEvent_stringWrap
{
	public static void Register(LuaState L)
	{
		L.BeginClass(typeof(UnityEngine.Events.UnityEvent<string>), typeof(System.Object), "UnityEvent_string");
		L.RegFunction("AddListener", AddListener);
		L.RegFunction("RemoveListener", RemoveListener);
		L.RegFunction("Invoke", Invoke);
		L.RegFunction("__tostring", ToLua.op_ToString);
		L.EndClass();
	}

	// The listener at 2: a delegate, or one made from a Lua function (equal for the same function).
	private static UnityEngine.Events.UnityAction<string> CheckListener(IntPtr L)
	{
		// A Lua function at slot 2 needs wrapping. Anything else must already be a
		// UnityAction<string>, and CheckObject rejects other types.
		if (LuaDLL.lua_type(L, 2) != LuaTypes.LUA_TFUNCTION)
		{
			return (UnityEngine.Events.UnityAction<string>)ToLua.CheckObject(L, 2, typeof(UnityEngine.Events.UnityAction<string>));
		}
		// RemoveListener finds the listener only because the delegate built here for a given Lua
		// function compares equal to the one AddListener stored earlier.
		LuaFunction func = ToLua.ToLuaFunction(L, 2);
		return DelegateFactory.CreateDelegate(typeof(UnityEngine.Events.UnityAction<string>), func) as UnityEngine.Events.UnityAction<string>;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int AddListener(IntPtr L)
	{
		try
		{
			// Exactly two arguments are required. With colon syntax, as in
			// field.onSubmit:AddListener(f), slot 1 holds the event and slot 2 holds f.
			ToLua.CheckArgsCount(L, 2);
			UnityEngine.Events.UnityEvent<string> obj = (UnityEngine.Events.UnityEvent<string>)ToLua.CheckObject(L, 1, typeof(UnityEngine.Events.UnityEvent<string>));
			UnityEngine.Events.UnityAction<string> arg0 = CheckListener(L);
			obj.AddListener(arg0);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int RemoveListener(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			UnityEngine.Events.UnityEvent<string> obj = (UnityEngine.Events.UnityEvent<string>)ToLua.CheckObject(L, 1, typeof(UnityEngine.Events.UnityEvent<string>));
			UnityEngine.Events.UnityAction<string> arg0 = CheckListener(L);
			obj.RemoveListener(arg0);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Invoke(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			UnityEngine.Events.UnityEvent<string> obj = (UnityEngine.Events.UnityEvent<string>)ToLua.CheckObject(L, 1, typeof(UnityEngine.Events.UnityEvent<string>));
			// The string is handed to UnityEvent.Invoke, which runs the registered listeners, C#
			// or Lua, before this call returns.
			string arg0 = ToLua.CheckString(L, 2);
			obj.Invoke(arg0);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}
}
