/// <summary>
/// Binds TMP_InputField.SubmitEvent into Lua as a subclass of UnityEvent&lt;string&gt;, with a New
/// constructor and tostring; the constructor accepts only an empty argument list.
/// </summary>
public class TMPro_TMP_InputField_SubmitEventWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(TMPro.TMP_InputField.SubmitEvent), typeof(UnityEngine.Events.UnityEvent<string>), null);
		L.RegFunction("New", _CreateTMPro_TMP_InputField_SubmitEvent);
		L.RegFunction("__tostring", LuaInterface.ToLua.op_ToString);
		L.EndClass();
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int _CreateTMPro_TMP_InputField_SubmitEvent(System.IntPtr L)
	{
		try
		{
			System.Int32 count = LuaInterface.LuaDLL.lua_gettop(L);

			// Only a zero-argument call constructs and pushes an event, returning one result; any
			// other count reaches the error below.
			if ((count == 0))
			{
				TMPro.TMP_InputField.SubmitEvent submitEvent = new TMPro.TMP_InputField.SubmitEvent();
				LuaInterface.ToLua.PushObject(L, submitEvent);
				return 1;
			}

			return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to ctor method: TMPro.TMP_InputField.SubmitEvent.New");
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
	}

}
