/*
 * Exposes the enum MyRichText.RichText.AligmentV to Lua. Upper, Middle and Lower are read-only
 * fields that push their constants, and IntToEnum converts a number.
 */
using LuaInterface;
using System;

public class MyRichText_RichText_AligmentVWrap
{
	public MyRichText_RichText_AligmentVWrap()
	{
	}

	public static void Register(LuaState L)
	{
		L.BeginEnum(typeof(MyRichText.RichText.AligmentV));
		// A null setter makes each value read-only from Lua.
		L.RegVar("Upper", new LuaCSFunction(MyRichText_RichText_AligmentVWrap.get_Upper), null);
		L.RegVar("Middle", new LuaCSFunction(MyRichText_RichText_AligmentVWrap.get_Middle), null);
		L.RegVar("Lower", new LuaCSFunction(MyRichText_RichText_AligmentVWrap.get_Lower), null);
		L.RegFunction("IntToEnum", new LuaCSFunction(MyRichText_RichText_AligmentVWrap.IntToEnum));
		L.EndEnum();
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_Upper(IntPtr L)
	{
		ToLua.Push(L, MyRichText.RichText.AligmentV.Upper);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_Middle(IntPtr L)
	{
		ToLua.Push(L, MyRichText.RichText.AligmentV.Middle);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_Lower(IntPtr L)
	{
		ToLua.Push(L, MyRichText.RichText.AligmentV.Lower);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int IntToEnum(IntPtr L)
	{
		// lua_tonumber does no argument check. The double is truncated to int and cast unchecked
		// to AligmentV, so an int matching no named member still produces an enum value.
		int num = (int)LuaDLL.lua_tonumber(L, 1);
		MyRichText.RichText.AligmentV aligmentV = (MyRichText.RichText.AligmentV)num;
		ToLua.Push(L, aligmentV);
		return 1;
	}
}
