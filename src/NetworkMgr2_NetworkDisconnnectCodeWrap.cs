/*
 * Publishes NetworkMgr2.NetworkDisconnnectCode to Lua as an enum table. Each named member has a
 * read-only getter that pushes that value, and IntToEnum converts a Lua number into the enum.
 */
using System;
using LuaInterface;
public class NetworkMgr2_NetworkDisconnnectCodeWrap
{

	public static void Register(LuaState L)
	{
		L.BeginEnum(typeof(NetworkMgr2.NetworkDisconnnectCode));
		L.RegVar("NetDisconnect", get_NetDisconnect, null);
		L.RegVar("ServerDisconnect", get_ServerDisconnect, null);
		L.RegVar("ClientDisconnect", get_ClientDisconnect, null);
		L.RegFunction("IntToEnum", IntToEnum);
		L.EndEnum();
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_NetDisconnect(IntPtr L)
	{
		ToLua.Push(L, NetworkMgr2.NetworkDisconnnectCode.NetDisconnect);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_ServerDisconnect(IntPtr L)
	{
		ToLua.Push(L, NetworkMgr2.NetworkDisconnnectCode.ServerDisconnect);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_ClientDisconnect(IntPtr L)
	{
		ToLua.Push(L, NetworkMgr2.NetworkDisconnnectCode.ClientDisconnect);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int IntToEnum(IntPtr L)
	{
		// lua_tonumber does no checking, so a non-numeric argument gives 0. The cast accepts any
		// int, so 5 yields code 5 whether or not it names a member.
		int arg0 = (int)LuaDLL.lua_tonumber(L, 1);
		NetworkMgr2.NetworkDisconnnectCode obj = (NetworkMgr2.NetworkDisconnnectCode)arg0;
		ToLua.Push(L, obj);
		return 1;
	}
}
