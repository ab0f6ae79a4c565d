/*
 * Exposes the Unity component SMTransition to Lua scripts through the LuaInterface binding layer.
 * Register declares the class and maps each Lua-visible name to one of the static callbacks below,
 * which the Lua runtime calls with a native state pointer. Every callback reads its arguments from
 * the Lua stack, works on an SMTransition instance or its static members, and returns how many
 * results it pushed. Failures are caught and turned into Lua errors. The three scene events cannot
 * be read as values: reading one yields a marker object, and assigning one adds or removes a
 * single Lua handler.
 */
using System;
using LuaInterface;

public class SMTransitionWrap
{
	/// <summary>
	/// Every registration has to sit between BeginClass and EndClass. Naming MonoBehaviour as the
	/// base type links this class to that type's own binding in the Lua class table.
	/// </summary>
	public static void Register(LuaState L)
	{
		L.BeginClass(typeof(SMTransition), typeof(UnityEngine.MonoBehaviour));
		L.RegFunction("__eq", op_Equality);
		L.RegFunction("__tostring", LuaInterface.ToLua.op_ToString);
		L.RegVar("loadAsync", get_loadAsync, set_loadAsync);
		L.RegVar("screenId", get_screenId, set_screenId);
		L.RegVar("waitLoad", get_waitLoad, set_waitLoad);
		L.RegVar("isLoading", get_isLoading, set_isLoading);
		L.RegVar("actionSceneLoading", get_actionSceneLoading, set_actionSceneLoading);
		L.RegVar("actionSceneLoaded", get_actionSceneLoaded, set_actionSceneLoaded);
		L.RegVar("actionSceneProcessed", get_actionSceneProcessed, set_actionSceneProcessed);
		L.EndClass();
	}

	/// <summary>
	/// Lua's __eq metamethod for SMTransition values. It returns one boolean result.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int op_Equality(IntPtr L)
	{
		try
		{
			// Raises an error unless exactly two values were passed.
			ToLua.CheckArgsCount(L, 2);
			UnityEngine.Object arg0 = (UnityEngine.Object)ToLua.ToObject(L, 1);
			UnityEngine.Object arg1 = (UnityEngine.Object)ToLua.ToObject(L, 2);
			// Unity's overloaded == is used here, so a destroyed Unity object compares equal to
			// nil, not only to itself.
			bool o = arg0 == arg1;
			LuaDLL.lua_pushboolean(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_loadAsync(IntPtr L)
	{
		// o is declared outside the try so the catch can tell whether the receiver was missing
		// from Lua.
		object o = null;
		try
		{
			o = ToLua.ToObject(L, 1);
			SMTransition self = (SMTransition)o;
			bool ret = self.loadAsync;
			LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			// A null receiver gets the clearer "index on a nil value" message. Any other failure
			// keeps the exception's own message.
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index loadAsync on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_screenId(IntPtr L)
	{
		object o = null;
		try
		{
			o = ToLua.ToObject(L, 1);
			SMTransition self = (SMTransition)o;
			string ret = self.screenId;
			LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index screenId on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_waitLoad(IntPtr L)
	{
		// waitLoad is static, so the receiver in slot 1 is never read.
		try
		{
			bool ret = SMTransition.waitLoad;
			LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_isLoading(IntPtr L)
	{
		try
		{
			// This static flag is readable from Lua in the same way as waitLoad.
			bool ret = SMTransition.isLoading;
			LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Each read pushes a new EventObject that carries only the event's name. Lua never sees the
	/// handler list itself.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_actionSceneLoading(IntPtr L)
	{
		ToLua.Push(L, new EventObject("SMTransition.actionSceneLoading"));
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_actionSceneLoaded(IntPtr L)
	{
		ToLua.Push(L, new EventObject("SMTransition.actionSceneLoaded"));
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_actionSceneProcessed(IntPtr L)
	{
		ToLua.Push(L, new EventObject("SMTransition.actionSceneProcessed"));
		return 1;
	}

	/// <summary>
	/// Sets an instance field and returns 0, since a setter pushes no result.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_loadAsync(IntPtr L)
	{
		object o = null;
		try
		{
			o = ToLua.ToObject(L, 1);
			SMTransition self = (SMTransition)o;
			// Slot 1 is the receiver and slot 2 is the assigned value. A non-boolean value raises
			// an error before the field changes.
			bool arg0 = LuaDLL.luaL_checkboolean(L, 2);
			self.loadAsync = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index loadAsync on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_screenId(IntPtr L)
	{
		object o = null;
		try
		{
			o = ToLua.ToObject(L, 1);
			SMTransition self = (SMTransition)o;
			// CheckString raises a Lua error when slot 2 cannot be read as a string.
			string arg0 = ToLua.CheckString(L, 2);
			self.screenId = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index screenId on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_waitLoad(IntPtr L)
	{
		// This is a static setter, so slot 1 is not read and only the value in slot 2 is used.
		try
		{
			bool arg0 = LuaDLL.luaL_checkboolean(L, 2);
			SMTransition.waitLoad = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_isLoading(IntPtr L)
	{
		try
		{
			bool arg0 = LuaDLL.luaL_checkboolean(L, 2);
			SMTransition.isLoading = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Handles assignment to the event from Lua. Only an EventObject, whose op field says add or
	/// remove, is accepted.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_actionSceneLoading(IntPtr L)
	{
		try
		{
			EventObject arg0 = null;

			// Any value that is not userdata is rejected with an error, for example a plain Lua
			// function assigned directly to the event.
			if (LuaDLL.lua_isuserdata(L, 2) != 0)
			{
				arg0 = (EventObject)ToLua.ToObject(L, 2);
			}
			else
			{
				return LuaDLL.luaL_throw(L, "The event 'SMTransition.actionSceneLoading' can only appear on the left hand side of += or -= when used outside of the type 'SMTransition'");
			}

			if (arg0.op == EventOp.Add)
			{
				// Add: wraps the Lua function in a typed delegate and subscribes it to the static
				// event.
				System.Action<System.String> ev = (System.Action<System.String>)DelegateFactory.CreateDelegate(typeof(System.Action<System.String>), arg0.func);
				SMTransition.actionSceneLoading += ev;
			}
			else if (arg0.op == EventOp.Sub)
			{
				// Remove: gets the event's current delegate so that the handler built from this
				// Lua function can be found among its invocation targets.
				System.Action<System.String> ev = (System.Action<System.String>)LuaMisc.GetEventHandler(null, typeof(SMTransition), "actionSceneLoading");
				var list = ev.GetInvocationList();
				LuaState state = LuaState.Get(L);

				for (int i = 0; i < list.Length; i++)
				{
					ev = (System.Action<System.String>)list[i];
					LuaDelegate func = ev.Target as LuaDelegate;

					// Handlers are matched by the Lua function reference they wrap, not by
					// delegate identity. Only the first match is removed.
					if (func != null && func.func == arg0.func)
					{
						SMTransition.actionSceneLoading -= ev;
						// The stored function reference is released later, not at once, so a call
						// that is still running through it does not break.
						state.DelayDispose(func.func);
						break;
					}
				}

				// The reference brought in by the EventObject is disposed whether or not a
				// matching handler was found.
				arg0.func.Dispose();
			}

			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Same add and remove handling as actionSceneLoading, applied to actionSceneLoaded.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_actionSceneLoaded(IntPtr L)
	{
		try
		{
			EventObject arg0 = null;

			if (LuaDLL.lua_isuserdata(L, 2) != 0)
			{
				arg0 = (EventObject)ToLua.ToObject(L, 2);
			}
			else
			{
				return LuaDLL.luaL_throw(L, "The event 'SMTransition.actionSceneLoaded' can only appear on the left hand side of += or -= when used outside of the type 'SMTransition'");
			}

			if (arg0.op == EventOp.Add)
			{
				System.Action<System.String> ev = (System.Action<System.String>)DelegateFactory.CreateDelegate(typeof(System.Action<System.String>), arg0.func);
				SMTransition.actionSceneLoaded += ev;
			}
			else if (arg0.op == EventOp.Sub)
			{
				System.Action<System.String> ev = (System.Action<System.String>)LuaMisc.GetEventHandler(null, typeof(SMTransition), "actionSceneLoaded");
				var list = ev.GetInvocationList();
				LuaState state = LuaState.Get(L);

				for (int i = 0; i < list.Length; i++)
				{
					ev = (System.Action<System.String>)list[i];
					LuaDelegate func = ev.Target as LuaDelegate;

					if (func != null && func.func == arg0.func)
					{
						SMTransition.actionSceneLoaded -= ev;
						state.DelayDispose(func.func);
						break;
					}
				}

				arg0.func.Dispose();
			}

			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Same add and remove handling as actionSceneLoading, applied to actionSceneProcessed.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_actionSceneProcessed(IntPtr L)
	{
		try
		{
			EventObject arg0 = null;

			if (LuaDLL.lua_isuserdata(L, 2) != 0)
			{
				arg0 = (EventObject)ToLua.ToObject(L, 2);
			}
			else
			{
				return LuaDLL.luaL_throw(L, "The event 'SMTransition.actionSceneProcessed' can only appear on the left hand side of += or -= when used outside of the type 'SMTransition'");
			}

			if (arg0.op == EventOp.Add)
			{
				System.Action<System.String> ev = (System.Action<System.String>)DelegateFactory.CreateDelegate(typeof(System.Action<System.String>), arg0.func);
				SMTransition.actionSceneProcessed += ev;
			}
			else if (arg0.op == EventOp.Sub)
			{
				System.Action<System.String> ev = (System.Action<System.String>)LuaMisc.GetEventHandler(null, typeof(SMTransition), "actionSceneProcessed");
				var list = ev.GetInvocationList();
				LuaState state = LuaState.Get(L);

				for (int i = 0; i < list.Length; i++)
				{
					ev = (System.Action<System.String>)list[i];
					LuaDelegate func = ev.Target as LuaDelegate;

					if (func != null && func.func == arg0.func)
					{
						SMTransition.actionSceneProcessed -= ev;
						state.DelayDispose(func.func);
						break;
					}
				}

				arg0.func.Dispose();
			}

			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}
}
