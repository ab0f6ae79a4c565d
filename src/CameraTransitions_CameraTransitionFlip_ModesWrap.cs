/// <summary>
/// Exposes the two-member CameraTransitionFlip.Modes enum to Lua, registering read-only Horizontal
/// and Vertical getters and an IntToEnum converter in the same pattern as the effects wrapper.
/// </summary>
public class CameraTransitions_CameraTransitionFlip_ModesWrap {
	public static void Register(LuaInterface.LuaState L) {
		L.BeginEnum(typeof(CameraTransitions.CameraTransitionFlip.Modes));
		L.RegVar("Horizontal", get_Horizontal, null);
		L.RegVar("Vertical", get_Vertical, null);
		L.RegFunction("IntToEnum", IntToEnum);
		L.EndEnum();
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_Horizontal(System.IntPtr L) {
		LuaInterface.ToLua.Push(L, CameraTransitions.CameraTransitionFlip.Modes.Horizontal);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_Vertical(System.IntPtr L) {
		LuaInterface.ToLua.Push(L, CameraTransitions.CameraTransitionFlip.Modes.Vertical);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int IntToEnum(System.IntPtr L) {
		// The Lua number at stack slot 1 is truncated to int, so 1.9 becomes 1. The cast on the
		// next line accepts any int, including one that names neither mode.
		int arg0 = (int)LuaInterface.LuaDLL.lua_tonumber(L, 1);
		CameraTransitions.CameraTransitionFlip.Modes o = (CameraTransitions.CameraTransitionFlip.Modes)arg0;
		LuaInterface.ToLua.Push(L, o);
		return 1;
	}
}
