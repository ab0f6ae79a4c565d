/// <summary>
/// Exposes the CameraTransitions.CameraTransitionEffects enum to Lua as a table of read-only named
/// members plus an IntToEnum converter. Register takes the LuaState and records fifteen named
/// getters and one function. Each getter later runs from Lua with a raw state pointer, pushes one
/// constant enum value and reports one result. IntToEnum turns a Lua number into a value of the
/// same enum type. The methods share no state, so their order of use from Lua does not matter.
/// </summary>
public class CameraTransitions_CameraTransitionEffectsWrap {
	public static void Register(LuaInterface.LuaState L) {
		// Every RegVar and RegFunction call below sits between BeginEnum and EndEnum, so the names
		// are registered under this enum type.
		L.BeginEnum(typeof(CameraTransitions.CameraTransitionEffects));
		// Passing null as the setter leaves each member read-only from Lua. The quoted string is
		// the name Lua code uses, so renaming it changes the Lua-facing API even if the getter
		// stays the same.
		L.RegVar("CrossZoom", get_CrossZoom, null);
		L.RegVar("Doom", get_Doom, null);
		L.RegVar("FadeToColor", get_FadeToColor, null);
		L.RegVar("FadeToGrayscale", get_FadeToGrayscale, null);
		L.RegVar("Flip", get_Flip, null);
		L.RegVar("Glitch", get_Glitch, null);
		L.RegVar("LinearBlur", get_LinearBlur, null);
		L.RegVar("PageCurl", get_PageCurl, null);
		L.RegVar("PageCurlAdvanced", get_PageCurlAdvanced, null);
		L.RegVar("Pixelate", get_Pixelate, null);
		L.RegVar("Radial", get_Radial, null);
		L.RegVar("RandomGrid", get_RandomGrid, null);
		L.RegVar("SmoothCircle", get_SmoothCircle, null);
		L.RegVar("SmoothLine", get_SmoothLine, null);
		L.RegVar("WarpWave", get_WarpWave, null);
		L.RegFunction("IntToEnum", IntToEnum);
		L.EndEnum();
	}

	/// <summary>
	/// Marks the getter as a callback that native Lua code calls through the LuaCSFunction delegate
	/// shape, so its signature must stay (IntPtr) returning int.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_CrossZoom(System.IntPtr L) {
		LuaInterface.ToLua.Push(L, CameraTransitions.CameraTransitionEffects.CrossZoom);
		// A Lua C function returns the count of values it pushed; here one enum value is left on
		// the stack for the caller.
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_Doom(System.IntPtr L) {
		LuaInterface.ToLua.Push(L, CameraTransitions.CameraTransitionEffects.Doom);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_FadeToColor(System.IntPtr L) {
		LuaInterface.ToLua.Push(L, CameraTransitions.CameraTransitionEffects.FadeToColor);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_FadeToGrayscale(System.IntPtr L) {
		LuaInterface.ToLua.Push(L, CameraTransitions.CameraTransitionEffects.FadeToGrayscale);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_Flip(System.IntPtr L) {
		LuaInterface.ToLua.Push(L, CameraTransitions.CameraTransitionEffects.Flip);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_Glitch(System.IntPtr L) {
		LuaInterface.ToLua.Push(L, CameraTransitions.CameraTransitionEffects.Glitch);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_LinearBlur(System.IntPtr L) {
		LuaInterface.ToLua.Push(L, CameraTransitions.CameraTransitionEffects.LinearBlur);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_PageCurl(System.IntPtr L) {
		LuaInterface.ToLua.Push(L, CameraTransitions.CameraTransitionEffects.PageCurl);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_PageCurlAdvanced(System.IntPtr L) {
		LuaInterface.ToLua.Push(L, CameraTransitions.CameraTransitionEffects.PageCurlAdvanced);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_Pixelate(System.IntPtr L) {
		LuaInterface.ToLua.Push(L, CameraTransitions.CameraTransitionEffects.Pixelate);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_Radial(System.IntPtr L) {
		LuaInterface.ToLua.Push(L, CameraTransitions.CameraTransitionEffects.Radial);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_RandomGrid(System.IntPtr L) {
		LuaInterface.ToLua.Push(L, CameraTransitions.CameraTransitionEffects.RandomGrid);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_SmoothCircle(System.IntPtr L) {
		LuaInterface.ToLua.Push(L, CameraTransitions.CameraTransitionEffects.SmoothCircle);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_SmoothLine(System.IntPtr L) {
		LuaInterface.ToLua.Push(L, CameraTransitions.CameraTransitionEffects.SmoothLine);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_WarpWave(System.IntPtr L) {
		LuaInterface.ToLua.Push(L, CameraTransitions.CameraTransitionEffects.WarpWave);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int IntToEnum(System.IntPtr L) {
		// Reads argument 1 as a Lua number, a double, and casts it to int, which truncates toward
		// zero: 2.7 becomes 2 and -1.5 becomes -1.
		int arg0 = (int)LuaInterface.LuaDLL.lua_tonumber(L, 1);
		// A C# enum cast does not check that the integer names a defined member, so any int still
		// becomes a value of this enum type and is pushed unchanged.
		CameraTransitions.CameraTransitionEffects o = (CameraTransitions.CameraTransitionEffects)arg0;
		LuaInterface.ToLua.Push(L, o);
		return 1;
	}
}
