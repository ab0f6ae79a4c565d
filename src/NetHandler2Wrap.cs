/*
 * Exposes NetHandler2 to Lua through tolua. Register builds a Lua class table that inherits from
 * DragonObject and binds each Lua name to a static callback in this class. For methods and
 * properties, each callback finds the NetHandler2 instance at stack index 1 and reads the
 * remaining arguments from the Lua stack at L. It converts them, forwards the call to the matching
 * NetHandler2 member and pushes any result. Callbacks return the count of values they pushed. A
 * managed exception is turned into a Lua error by toluaL_exception instead of escaping into native
 * code.
 */
using System;
using LuaInterface;

public class NetHandler2Wrap
{
	/// <summary>
	/// Called once per LuaState. BeginClass and EndClass bracket every RegFunction and RegVar call
	/// so that each one lands in the NetHandler2 table, and the base type lets lookups fall through
	/// to DragonObject members.
	/// </summary>
	public static void Register(LuaState L)
	{
		L.BeginClass(typeof(NetHandler2), typeof(DragonObject), null);
		L.RegFunction("clear", clear);
		L.RegFunction("RegisterDisconnect", RegisterDisconnect);
		L.RegFunction("UnRegisterDisconnect", UnRegisterDisconnect);
		L.RegFunction("OnConnect", OnConnect);
		L.RegFunction("OnDisconnect", OnDisconnect);
		L.RegFunction("OnError", OnError);
		L.RegFunction("OnClose", OnClose);
		L.RegFunction("Update", Update);
		L.RegFunction("Send", Send);
		L.RegFunction("QueueSendWithSession", QueueSendWithSession);
		L.RegFunction("QueueSend", QueueSend);
		L.RegFunction("ReConnect", ReConnect);
		L.RegFunction("Connect", Connect);
		L.RegFunction("Reset", Reset);
		L.RegFunction("Disconnect", Disconnect);
		L.RegFunction("Start", Start);
		L.RegFunction("OnDestroy", OnDestroy);
		L.RegFunction("OnRecv", OnRecv);
		L.RegFunction("RegisterProc", RegisterProc);
		L.RegFunction("UnRegisterProc", UnRegisterProc);
		L.RegFunction("isConnected", isConnected);
		// Lua constructs a handler with NetHandler2.New(name), which is bound to
		// _CreateNetHandler2 rather than to a method of the same name.
		L.RegFunction("New", _CreateNetHandler2);
		// The __tostring metamethod lets Lua's tostring() on a handler use tolua's shared
		// formatter.
		L.RegFunction("__tostring", ToLua.op_ToString);
		L.RegVar("MsgEnum", get_MsgEnum, set_MsgEnum);
		L.RegVar("HandlerName", get_HandlerName, set_HandlerName);
		L.RegVar("Netstate", get_Netstate, set_Netstate);
		// A null setter makes LastError read-only from Lua.
		L.RegVar("LastError", get_LastError, null);
		L.EndClass();
	}
	/// <summary>
	/// The attribute marks a static method that native code calls back into, which ahead-of-time
	/// compiled targets need before Lua can invoke these callbacks.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int _CreateNetHandler2(IntPtr L)
	{
		int result;
		try
		{
			int num = LuaDLL.lua_gettop(L);
			// Only the one-argument form is accepted. New("main") has one value on the stack,
			// while New() or New("a", 2) takes the error branch.
			if (num == 1)
			{
				string handlerName = ToLua.CheckString(L, 1);
				NetHandler2 o = new NetHandler2(handlerName);
				// The new object is pushed as userdata, and returning 1 tells Lua that one result
				// is left on the stack.
				ToLua.PushObject(L, o);
				result = 1;
			}
			else
			{
				result = LuaDLL.luaL_throw(L, "invalid arguments to ctor method: NetHandler2.New");
			}
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int clear(IntPtr L)
	{
		int result;
		try
		{
			// Index 1 is the self argument, so a method with no Lua parameters expects exactly one
			// value. Calling it with dot syntax and no handler fails here.
			ToLua.CheckArgsCount(L, 1);
			NetHandler2 netHandler = (NetHandler2)ToLua.CheckObject(L, 1, typeof(NetHandler2));
			netHandler.clear();
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int RegisterDisconnect(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			NetHandler2 netHandler = (NetHandler2)ToLua.CheckObject(L, 1, typeof(NetHandler2));
			Action action = null;
			// Accepts either a plain Lua function or an existing Action userdata. A Lua function
			// is wrapped through DelegateFactory so that C# can later invoke it as an Action.
			LuaTypes luaTypes = LuaDLL.lua_type(L, 2);
			if (luaTypes != LuaTypes.LUA_TFUNCTION)
			{
				action = (Action)ToLua.CheckObject(L, 2, typeof(Action));
			}
			else
			{
				LuaFunction func = ToLua.ToLuaFunction(L, 2);
				action = (DelegateFactory.CreateDelegate(typeof(Action), func) as Action);
			}
			netHandler.RegisterDisconnect(action);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int UnRegisterDisconnect(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			NetHandler2 netHandler = (NetHandler2)ToLua.CheckObject(L, 1, typeof(NetHandler2));
			Action action = null;
			// Builds the delegate the same way as RegisterDisconnect. Whether it matches an
			// earlier registration is decided by NetHandler2 and DelegateFactory.
			LuaTypes luaTypes = LuaDLL.lua_type(L, 2);
			if (luaTypes != LuaTypes.LUA_TFUNCTION)
			{
				action = (Action)ToLua.CheckObject(L, 2, typeof(Action));
			}
			else
			{
				LuaFunction func = ToLua.ToLuaFunction(L, 2);
				action = (DelegateFactory.CreateDelegate(typeof(Action), func) as Action);
			}
			netHandler.UnRegisterDisconnect(action);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int OnConnect(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			NetHandler2 netHandler = (NetHandler2)ToLua.CheckObject(L, 1, typeof(NetHandler2));
			// The second argument is read as a Lua boolean.
			bool isSuccess = LuaDLL.luaL_checkboolean(L, 2);
			netHandler.OnConnect(isSuccess);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int OnDisconnect(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			NetHandler2 netHandler = (NetHandler2)ToLua.CheckObject(L, 1, typeof(NetHandler2));
			// The disconnect code is read as a tolua-wrapped NetworkDisconnnectCode, such as the
			// values exposed by NetworkMgr2_NetworkDisconnnectCodeWrap.
			NetworkMgr2.NetworkDisconnnectCode disconnectCode = (NetworkMgr2.NetworkDisconnnectCode)ToLua.CheckObject(L, 2, typeof(NetworkMgr2.NetworkDisconnnectCode));
			netHandler.OnDisconnect(disconnectCode);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int OnError(IntPtr L)
	{
		int result;
		try
		{
			// Three stack slots are expected: the handler, a NetworkErrorCode2 object and a
			// message string.
			ToLua.CheckArgsCount(L, 3);
			NetHandler2 netHandler = (NetHandler2)ToLua.CheckObject(L, 1, typeof(NetHandler2));
			NetworkMgr2.NetworkErrorCode2 errorCode = (NetworkMgr2.NetworkErrorCode2)ToLua.CheckObject(L, 2, typeof(NetworkMgr2.NetworkErrorCode2));
			string err = ToLua.CheckString(L, 3);
			netHandler.OnError(errorCode, err);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int OnClose(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			NetHandler2 netHandler = (NetHandler2)ToLua.CheckObject(L, 1, typeof(NetHandler2));
			netHandler.OnClose();
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Update(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			NetHandler2 netHandler = (NetHandler2)ToLua.CheckObject(L, 1, typeof(NetHandler2));
			netHandler.Update();
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Send(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			NetHandler2 netHandler = (NetHandler2)ToLua.CheckObject(L, 1, typeof(NetHandler2));
			Protocol2 data = (Protocol2)ToLua.CheckObject(L, 2, typeof(Protocol2));
			// Send's bool result goes back to Lua, so this callback reports one return value.
			bool b = netHandler.Send(data);
			LuaDLL.lua_pushboolean(L, b);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int QueueSendWithSession(IntPtr L)
	{
		int result;
		try
		{
			// Four stack slots are expected: the handler, the message id, the byte buffer and the
			// session.
			ToLua.CheckArgsCount(L, 4);
			NetHandler2 netHandler = (NetHandler2)ToLua.CheckObject(L, 1, typeof(NetHandler2));
			// Lua numbers arrive as doubles and the cast truncates them, so 12.9 becomes message
			// id 12.
			uint msgid = (uint)LuaDLL.luaL_checknumber(L, 2);
			byte[] data = ToLua.CheckByteBuffer(L, 3);
			uint session = (uint)LuaDLL.luaL_checknumber(L, 4);
			netHandler.QueueSendWithSession(msgid, data, session);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int QueueSend(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 3);
			NetHandler2 netHandler = (NetHandler2)ToLua.CheckObject(L, 1, typeof(NetHandler2));
			uint msgid = (uint)LuaDLL.luaL_checknumber(L, 2);
			byte[] data = ToLua.CheckByteBuffer(L, 3);
			// The uint that QueueSend returns is pushed as a Lua number, so scripts receive it as
			// a plain number.
			uint d = netHandler.QueueSend(msgid, data);
			LuaDLL.lua_pushnumber(L, d);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int ReConnect(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			NetHandler2 netHandler = (NetHandler2)ToLua.CheckObject(L, 1, typeof(NetHandler2));
			netHandler.ReConnect();
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Connect(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 4);
			NetHandler2 netHandler = (NetHandler2)ToLua.CheckObject(L, 1, typeof(NetHandler2));
			string host = ToLua.CheckString(L, 2);
			// The port is truncated the same way, so 8080.5 becomes 8080.
			int port = (int)LuaDLL.luaL_checknumber(L, 3);
			Action<bool> action = null;
			// The completion callback takes a bool. A Lua function is wrapped as an Action<bool>
			// so that NetHandler2 can pass the connect outcome to it.
			LuaTypes luaTypes = LuaDLL.lua_type(L, 4);
			if (luaTypes != LuaTypes.LUA_TFUNCTION)
			{
				action = (Action<bool>)ToLua.CheckObject(L, 4, typeof(Action<bool>));
			}
			else
			{
				LuaFunction func = ToLua.ToLuaFunction(L, 4);
				action = (DelegateFactory.CreateDelegate(typeof(Action<bool>), func) as Action<bool>);
			}
			netHandler.Connect(host, port, action);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Reset(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			NetHandler2 netHandler = (NetHandler2)ToLua.CheckObject(L, 1, typeof(NetHandler2));
			netHandler.Reset();
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Disconnect(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			NetHandler2 netHandler = (NetHandler2)ToLua.CheckObject(L, 1, typeof(NetHandler2));
			netHandler.Disconnect();
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Start(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			NetHandler2 netHandler = (NetHandler2)ToLua.CheckObject(L, 1, typeof(NetHandler2));
			netHandler.Start();
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int OnDestroy(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			NetHandler2 netHandler = (NetHandler2)ToLua.CheckObject(L, 1, typeof(NetHandler2));
			netHandler.OnDestroy();
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int OnRecv(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 3);
			NetHandler2 netHandler = (NetHandler2)ToLua.CheckObject(L, 1, typeof(NetHandler2));
			byte[] buffer = ToLua.CheckByteBuffer(L, 2);
			// The id is truncated from a Lua number, and the int that OnRecv returns is pushed
			// back as a Lua integer.
			int id = (int)LuaDLL.luaL_checknumber(L, 3);
			int d = netHandler.OnRecv(buffer, id);
			LuaDLL.lua_pushinteger(L, d);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int RegisterProc(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 3);
			NetHandler2 netHandler = (NetHandler2)ToLua.CheckObject(L, 1, typeof(NetHandler2));
			// Selects the message id that the callback is bound to, using the same truncation rule
			// as the other numeric arguments.
			uint msgId = (uint)LuaDLL.luaL_checknumber(L, 2);
			Action<Protocol2> action = null;
			LuaTypes luaTypes = LuaDLL.lua_type(L, 3);
			if (luaTypes != LuaTypes.LUA_TFUNCTION)
			{
				action = (Action<Protocol2>)ToLua.CheckObject(L, 3, typeof(Action<Protocol2>));
			}
			else
			{
				LuaFunction func = ToLua.ToLuaFunction(L, 3);
				action = (DelegateFactory.CreateDelegate(typeof(Action<Protocol2>), func) as Action<Protocol2>);
			}
			netHandler.RegisterProc(msgId, action);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int UnRegisterProc(IntPtr L)
	{
		int result;
		try
		{
			// Uses the same stack shape as RegisterProc: the handler, the message id and the
			// callback to remove.
			ToLua.CheckArgsCount(L, 3);
			NetHandler2 netHandler = (NetHandler2)ToLua.CheckObject(L, 1, typeof(NetHandler2));
			uint msgId = (uint)LuaDLL.luaL_checknumber(L, 2);
			Action<Protocol2> action = null;
			LuaTypes luaTypes = LuaDLL.lua_type(L, 3);
			if (luaTypes != LuaTypes.LUA_TFUNCTION)
			{
				action = (Action<Protocol2>)ToLua.CheckObject(L, 3, typeof(Action<Protocol2>));
			}
			else
			{
				LuaFunction func = ToLua.ToLuaFunction(L, 3);
				action = (DelegateFactory.CreateDelegate(typeof(Action<Protocol2>), func) as Action<Protocol2>);
			}
			netHandler.UnRegisterProc(msgId, action);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int isConnected(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			NetHandler2 netHandler = (NetHandler2)ToLua.CheckObject(L, 1, typeof(NetHandler2));
			bool b = netHandler.isConnected();
			LuaDLL.lua_pushboolean(L, b);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_MsgEnum(IntPtr L)
	{
		// obj is declared outside the try so that the catch can tell a nil receiver apart from
		// other failures when it picks the error message.
		object obj = null;
		int result;
		try
		{
			// Property accessors skip the argument-count and type checks. A non-handler value
			// throws InvalidCastException on the cast, and a nil receiver throws when the property
			// is read.
			obj = ToLua.ToObject(L, 1);
			NetHandler2 netHandler = (NetHandler2)obj;
			string[] msgEnum = netHandler.MsgEnum;
			ToLua.Push(L, msgEnum);
			result = 1;
		}
		catch (Exception e)
		{
			// When index 1 was nil, the cast leaves netHandler null and the property read throws.
			// The message is then replaced with an indexing-nil error like Lua's own.
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index MsgEnum on a nil value" : e.Message);
		}
		return result;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_HandlerName(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			NetHandler2 netHandler = (NetHandler2)obj;
			string handlerName = netHandler.HandlerName;
			LuaDLL.lua_pushstring(L, handlerName);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index HandlerName on a nil value" : e.Message);
		}
		return result;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_Netstate(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			NetHandler2 netHandler = (NetHandler2)obj;
			NetHandler2.NetState2 netstate = netHandler.Netstate;
			// Netstate is an enum, so it goes through ToLua's Enum push overload rather than being
			// pushed as a raw integer.
			ToLua.Push(L, netstate);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index Netstate on a nil value" : e.Message);
		}
		return result;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_LastError(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			NetHandler2 netHandler = (NetHandler2)obj;
			int lastError = netHandler.LastError;
			LuaDLL.lua_pushinteger(L, lastError);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index LastError on a nil value" : e.Message);
		}
		return result;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_MsgEnum(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			NetHandler2 netHandler = (NetHandler2)obj;
			// The value at index 2 is converted to a string array, which then replaces the
			// handler's MsgEnum.
			string[] msgEnum = ToLua.CheckStringArray(L, 2);
			netHandler.MsgEnum = msgEnum;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index MsgEnum on a nil value" : e.Message);
		}
		return result;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_HandlerName(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			NetHandler2 netHandler = (NetHandler2)obj;
			string handlerName = ToLua.CheckString(L, 2);
			netHandler.HandlerName = handlerName;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index HandlerName on a nil value" : e.Message);
		}
		return result;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_Netstate(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			NetHandler2 netHandler = (NetHandler2)obj;
			// The new value is checked against the NetState2 type before it is assigned.
			NetHandler2.NetState2 netstate = (NetHandler2.NetState2)ToLua.CheckObject(L, 2, typeof(NetHandler2.NetState2));
			netHandler.Netstate = netstate;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index Netstate on a nil value" : e.Message);
		}
		return result;
	}
}
