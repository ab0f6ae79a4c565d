/*
 * Exposes the enum MyRichText.RichText.AligmentH to Lua. Each named value is a read-only field,
 * since no setter is registered, and IntToEnum converts a number into the enum.
 */
using LuaInterface;
using System;

public class MyRichText_RichText_AligmentHWrap
{
	public MyRichText_RichText_AligmentHWrap()
	{
	}

	public static void Register(LuaState L)
	{
		L.BeginEnum(typeof(MyRichText.RichText.AligmentH));
		L.RegVar("Left", new LuaCSFunction(MyRichText_RichText_AligmentHWrap.get_Left), null);
		L.RegVar("Middle", new LuaCSFunction(MyRichText_RichText_AligmentHWrap.get_Middle), null);
		L.RegVar("Right", new LuaCSFunction(MyRichText_RichText_AligmentHWrap.get_Right), null);
		// IntToEnum lets Lua turn a stored integer back into the enum value that C# methods
		// expect.
		L.RegFunction("IntToEnum", new LuaCSFunction(MyRichText_RichText_AligmentHWrap.IntToEnum));
		L.EndEnum();
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_Left(IntPtr L)
	{
		ToLua.Push(L, MyRichText.RichText.AligmentH.Left);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_Middle(IntPtr L)
	{
		ToLua.Push(L, MyRichText.RichText.AligmentH.Middle);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_Right(IntPtr L)
	{
		ToLua.Push(L, MyRichText.RichText.AligmentH.Right);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int IntToEnum(IntPtr L)
	{
		// lua_tonumber does no argument check. The double is truncated to int and cast straight to
		// the enum, so any int is accepted, even one that matches no named member.
		int num = (int)LuaDLL.lua_tonumber(L, 1);
		MyRichText.RichText.AligmentH aligmentH = (MyRichText.RichText.AligmentH)num;
		ToLua.Push(L, aligmentH);
		return 1;
	}
}
