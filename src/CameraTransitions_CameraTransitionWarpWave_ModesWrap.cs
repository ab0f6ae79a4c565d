/// <summary>
/// Exposes CameraTransitionWarpWave.Modes to Lua with read-only Horizontal and Vertical getters and
/// IntToEnum. It is a separate enum type from the Flip modes even though the member names match, so
/// values from one are not interchangeable with values from the other.
/// </summary>
public class CameraTransitions_CameraTransitionWarpWave_ModesWrap {
	public static void Register(LuaInterface.LuaState L) {
		L.BeginEnum(typeof(CameraTransitions.CameraTransitionWarpWave.Modes));
		L.RegVar("Horizontal", get_Horizontal, null);
		L.RegVar("Vertical", get_Vertical, null);
		L.RegFunction("IntToEnum", IntToEnum);
		L.EndEnum();
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_Horizontal(System.IntPtr L) {
		LuaInterface.ToLua.Push(L, CameraTransitions.CameraTransitionWarpWave.Modes.Horizontal);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_Vertical(System.IntPtr L) {
		LuaInterface.ToLua.Push(L, CameraTransitions.CameraTransitionWarpWave.Modes.Vertical);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int IntToEnum(System.IntPtr L) {
		int arg0 = (int)LuaInterface.LuaDLL.lua_tonumber(L, 1);
		// The cast does no range check, so an integer that names neither Horizontal nor Vertical
		// is still converted and pushed back to Lua as this enum type.
		CameraTransitions.CameraTransitionWarpWave.Modes o = (CameraTransitions.CameraTransitionWarpWave.Modes)arg0;
		LuaInterface.ToLua.Push(L, o);
		return 1;
	}
}
