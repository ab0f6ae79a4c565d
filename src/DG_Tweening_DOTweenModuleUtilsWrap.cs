/*
 * Exposes DOTweenModuleUtils.Init to Lua as the only function of the static library
 * "DOTweenModuleUtils".
 */
using System;
using LuaInterface;

public class DG_Tweening_DOTweenModuleUtilsWrap
{
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Init(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 0);
			DG.Tweening.DOTweenModuleUtils.Init();
			// Returning 0 gives Lua no result values, and the zero-count check above rejects any
			// passed argument.
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, null);
		}
	}

	public static void Register(LuaState L)
	{
		L.BeginStaticLibs("DOTweenModuleUtils");
		L.RegFunction("Init", Init);
		L.EndStaticLibs();
	}
}
