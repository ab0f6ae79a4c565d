using System;
using LuaInterface;

/// <summary>
/// The base class that LuaMgrWrap names: Lua reaches the LuaMgr singleton as LuaMgr.Instance through it.
/// </summary>
public class Singleton_LuaMgrWrap
{
	public static void Register(LuaState L)
	{
		L.BeginClass(typeof(Singleton<LuaMgr>), typeof(System.Object), "Singleton_LuaMgr");
		L.RegVar("Instance", get_Instance, null);
		L.EndClass();
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_Instance(IntPtr L)
	{
		try
		{
			ToLua.PushObject(L, Singleton<LuaMgr>.Instance);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}
}
