/// <summary>
/// Exposes the GameMain singleton to Lua scripts: Register declares the class with
/// MonoSingleton&lt;GameMain&gt; as its base, then binds each callable method and each property
/// name to a static bridge function. Each bridge reads its arguments from the Lua stack by
/// position, converts them to C# values and calls the matching GameMain member. It then returns how
/// many values it pushed back. Callback parameters and the two static callback fields accept either
/// a Lua function, wrapped into a C# delegate through DelegateFactory, or an existing delegate
/// object. Every bridge catches exceptions and passes them to toluaL_exception, so failures reach
/// Lua as errors instead of escaping into native code.
/// </summary>
public class GameMainWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		// Every RegFunction and RegVar call between BeginClass and EndClass attaches to GameMain,
		// so EndClass has to stay after the last registration.
		L.BeginClass(typeof(GameMain), typeof(MonoSingleton<GameMain>));
		L.RegFunction("Init", new LuaInterface.LuaCSFunction(Init));
		L.RegFunction("LoadOriginLua", new LuaInterface.LuaCSFunction(LoadOriginLua));
		L.RegFunction("StartGame", new LuaInterface.LuaCSFunction(StartGame));
		L.RegFunction("Restart", new LuaInterface.LuaCSFunction(Restart));
		L.RegFunction("StartDecompress", new LuaInterface.LuaCSFunction(StartDecompress));
		L.RegFunction("EndDecompress", new LuaInterface.LuaCSFunction(EndDecompress));
		L.RegFunction("GetLog", new LuaInterface.LuaCSFunction(GetLog));
		L.RegFunction("OnDestroy", new LuaInterface.LuaCSFunction(OnDestroy));
		// Lua's == on two GameMain values is routed to op_Equality, so the comparison goes through
		// UnityEngine.Object equality rather than raw reference identity.
		L.RegFunction("__eq", new LuaInterface.LuaCSFunction(op_Equality));
		L.RegFunction("__tostring", new LuaInterface.LuaCSFunction(LuaInterface.ToLua.op_ToString));
		// RegVar pairs a getter with a setter for one property name; onLogCallback and
		// onLuaDestroy are static fields of GameMain, while OnlineMode is read from the individual
		// instance.
		L.RegVar("onLogCallback", new LuaInterface.LuaCSFunction(get_onLogCallback), new LuaInterface.LuaCSFunction(set_onLogCallback));
		L.RegVar("onLuaDestroy", new LuaInterface.LuaCSFunction(get_onLuaDestroy), new LuaInterface.LuaCSFunction(set_onLuaDestroy));
		L.RegVar("OnlineMode", new LuaInterface.LuaCSFunction(get_OnlineMode), new LuaInterface.LuaCSFunction(set_OnlineMode));
		L.EndClass();
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int Init(System.IntPtr L)
	{
		try
		{
			// Stack slot 1 holds the receiver when Lua calls obj:Init(), so a count of 1 means no
			// further arguments are accepted.
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			GameMain obj = (GameMain)LuaInterface.ToLua.CheckObject(L, 1, typeof(GameMain));
			obj.Init();
			// Zero tells Lua that no result values were pushed.
			return 0;
		}
		catch (System.Exception e)
		{
			// This also covers failed argument checks, so a wrong call shape becomes a Lua error
			// rather than an unhandled C# exception.
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int LoadOriginLua(System.IntPtr L)
	{
		try
		{
			// Two slots: the receiver plus one string argument.
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			GameMain obj = (GameMain)LuaInterface.ToLua.CheckObject(L, 1, typeof(GameMain));
			string arg0 = LuaInterface.ToLua.CheckString(L, 2);
			obj.LoadOriginLua(arg0);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int StartGame(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			GameMain obj = (GameMain)LuaInterface.ToLua.CheckObject(L, 1, typeof(GameMain));
			obj.StartGame();
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int Restart(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			GameMain obj = (GameMain)LuaInterface.ToLua.CheckObject(L, 1, typeof(GameMain));
			obj.Restart();
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int StartDecompress(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			GameMain obj = (GameMain)LuaInterface.ToLua.CheckObject(L, 1, typeof(GameMain));
			System.Action<DecompressRoot> arg0 = null;
			// The Lua type of slot 2 decides how the callback argument is converted into
			// Action<DecompressRoot>.
			LuaInterface.LuaTypes funcType2 = LuaInterface.LuaDLL.lua_type(L, 2);

			if (funcType2 != LuaInterface.LuaTypes.LUA_TFUNCTION)
			{
				 // Any value other than a Lua function must already be an object of the delegate
				 // type, and CheckObject raises if it is not.
				 arg0 = (System.Action<DecompressRoot>)LuaInterface.ToLua.CheckObject(L, 2, typeof(System.Action<DecompressRoot>));
			}
			else
			{
				LuaInterface.LuaFunction func = LuaInterface.ToLua.ToLuaFunction(L, 2);
				// A Lua function is wrapped into a C# Action<DecompressRoot>, so GameMain can
				// invoke it later like any other delegate.
				arg0 = DelegateFactory.CreateDelegate(typeof(System.Action<DecompressRoot>), func) as System.Action<DecompressRoot>;
			}
			obj.StartDecompress(arg0);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int EndDecompress(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			GameMain obj = (GameMain)LuaInterface.ToLua.CheckObject(L, 1, typeof(GameMain));
			// Same conversion as in StartDecompress, but the delegate type here is the
			// parameterless System.Action.
			System.Action arg0 = null;
			LuaInterface.LuaTypes funcType2 = LuaInterface.LuaDLL.lua_type(L, 2);

			if (funcType2 != LuaInterface.LuaTypes.LUA_TFUNCTION)
			{
				 arg0 = (System.Action)LuaInterface.ToLua.CheckObject(L, 2, typeof(System.Action));
			}
			else
			{
				LuaInterface.LuaFunction func = LuaInterface.ToLua.ToLuaFunction(L, 2);
				arg0 = DelegateFactory.CreateDelegate(typeof(System.Action), func) as System.Action;
			}
			obj.EndDecompress(arg0);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int GetLog(System.IntPtr L)
	{
		try
		{
			// Four slots: the receiver, two strings, and a number.
			LuaInterface.ToLua.CheckArgsCount(L, 4);
			GameMain obj = (GameMain)LuaInterface.ToLua.CheckObject(L, 1, typeof(GameMain));
			string arg0 = LuaInterface.ToLua.CheckString(L, 2);
			string arg1 = LuaInterface.ToLua.CheckString(L, 3);
			// luaL_checknumber yields a double and the cast truncates toward zero, so 2.9 becomes
			// 2 and -2.9 becomes -2.
			int arg2 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 4);
			obj.GetLog(arg0, arg1, arg2);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int OnDestroy(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			GameMain obj = (GameMain)LuaInterface.ToLua.CheckObject(L, 1, typeof(GameMain));
			obj.OnDestroy();
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int op_Equality(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			// Unity's overloaded == is used, so an object that has been destroyed compares equal
			// to null.
			UnityEngine.Object arg0 = (UnityEngine.Object)LuaInterface.ToLua.ToObject(L, 1);
			UnityEngine.Object arg1 = (UnityEngine.Object)LuaInterface.ToLua.ToObject(L, 2);
			bool o = arg0 == arg1;
			LuaInterface.LuaDLL.lua_pushboolean(L, o);
			// One boolean result is pushed, so the return is 1.
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_onLogCallback(System.IntPtr L)
	{
		try
		{
			// The field is static, so no receiver is read from the stack and the stored delegate
			// is pushed as it is.
			LuaInterface.ToLua.Push(L, GameMain.onLogCallback);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_onLuaDestroy(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.Push(L, GameMain.onLuaDestroy);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_OnlineMode(System.IntPtr L)
	{
		// o is declared outside the try so that the catch can tell a nil receiver apart from other
		// failures.
		object o = null;

		try
		{
			// No argument-count check is made here; slot 1 is the object being indexed.
			o = LuaInterface.ToLua.ToObject(L, 1);
			GameMain obj = (GameMain)o;
			bool ret = obj.OnlineMode;
			LuaInterface.LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			// While o is still null, the error names OnlineMode in a nil-index message instead of
			// reporting the underlying C# exception text.
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index OnlineMode on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_onLogCallback(System.IntPtr L)
	{
		try
		{
			// The new value is in slot 2; slot 1, the value being assigned into, is not read
			// because the field is static.
			System.Action<string,string,int> arg0 = null;
			LuaInterface.LuaTypes funcType2 = LuaInterface.LuaDLL.lua_type(L, 2);

			if (funcType2 != LuaInterface.LuaTypes.LUA_TFUNCTION)
			{
				 arg0 = (System.Action<string,string,int>)LuaInterface.ToLua.CheckObject(L, 2, typeof(System.Action<string,string,int>));
			}
			else
			{
				LuaInterface.LuaFunction func = LuaInterface.ToLua.ToLuaFunction(L, 2);
				arg0 = DelegateFactory.CreateDelegate(typeof(System.Action<string,string,int>), func) as System.Action<string,string,int>;
			}
			// Plain assignment replaces any earlier callback instead of adding to it.
			GameMain.onLogCallback = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_onLuaDestroy(System.IntPtr L)
	{
		try
		{
			System.Action<int> arg0 = null;
			LuaInterface.LuaTypes funcType2 = LuaInterface.LuaDLL.lua_type(L, 2);

			if (funcType2 != LuaInterface.LuaTypes.LUA_TFUNCTION)
			{
				 arg0 = (System.Action<int>)LuaInterface.ToLua.CheckObject(L, 2, typeof(System.Action<int>));
			}
			else
			{
				LuaInterface.LuaFunction func = LuaInterface.ToLua.ToLuaFunction(L, 2);
				arg0 = DelegateFactory.CreateDelegate(typeof(System.Action<int>), func) as System.Action<int>;
			}
			GameMain.onLuaDestroy = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_OnlineMode(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			GameMain obj = (GameMain)o;
			// luaL_checkboolean requires an actual boolean in slot 2.
			bool arg0 = LuaInterface.LuaDLL.luaL_checkboolean(L, 2);
			obj.OnlineMode = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index OnlineMode on a nil value" : e.Message);
		}
	}
}
