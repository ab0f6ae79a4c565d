using System;
using LuaInterface;

/// <summary>
/// The base class that DTimerWrap names: Lua reaches the DTimer singleton as DTimer.Instance through it.
/// </summary>
public class MonoNewSingleton_DTimerWrap
{
	public static void Register(LuaState L)
	{
		L.BeginClass(typeof(MonoNewSingleton<DTimer>), typeof(UnityEngine.MonoBehaviour), "MonoNewSingleton_DTimer");
		L.RegVar("Instance", get_Instance, null);
		L.EndClass();
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_Instance(IntPtr L)
	{
		try
		{
			ToLua.Push(L, MonoNewSingleton<DTimer>.Instance);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}
}
