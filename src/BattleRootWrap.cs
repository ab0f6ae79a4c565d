/// <summary>
/// Exposes the Unity component BattleRoot to Lua scripts through the ToLua bridge, so scripts can
/// call its methods and read or write its fields and delegates as if it were a Lua object. Register
/// builds the Lua class table, and each static callback below then serves one Lua-side name. A
/// callback reads its arguments from the Lua stack, where index 1 holds the BattleRoot instance for
/// instance members. It calls the matching BattleRoot member, pushes any result, and returns how
/// many values it pushed. Any exception is caught and handed back to Lua as a Lua error instead of
/// leaving the callback. isPlaySkill is the one static field, read and written on the class with no
/// instance.
/// </summary>
public class BattleRootWrap
{
	/// <summary>
	/// Binds every Lua name in one pass. The calls must stay between BeginClass and EndClass,
	/// because each RegFunction and RegVar adds to the class table that BeginClass opened.
	/// </summary>
	public static void Register(LuaInterface.LuaState L)
	{
		// Declares BattleRoot with MonoBehaviour as its base type, so members not bound here can
		// be looked up on the base type's wrapper.
		L.BeginClass(typeof(BattleRoot), typeof(UnityEngine.MonoBehaviour), null);
		// Each RegFunction maps a Lua-side name to a static callback, and a script reaches it with
		// colon syntax, such as obj:Pause().
		L.RegFunction("OnDestroy", new LuaInterface.LuaCSFunction(BattleRootWrap.OnDestroy));
		L.RegFunction("Pause", new LuaInterface.LuaCSFunction(BattleRootWrap.Pause));
		L.RegFunction("Resume", new LuaInterface.LuaCSFunction(BattleRootWrap.Resume));
		L.RegFunction("Next", new LuaInterface.LuaCSFunction(BattleRootWrap.Next));
		L.RegFunction("StartEvent", new LuaInterface.LuaCSFunction(BattleRootWrap.StartEvent));
		L.RegFunction("DamageStartEvent", new LuaInterface.LuaCSFunction(BattleRootWrap.DamageStartEvent));
		L.RegFunction("DeadStartEvent", new LuaInterface.LuaCSFunction(BattleRootWrap.DeadStartEvent));
		L.RegFunction("StartCutScene", new LuaInterface.LuaCSFunction(BattleRootWrap.StartCutScene));
		L.RegFunction("clear", new LuaInterface.LuaCSFunction(BattleRootWrap.clear));
		// Binding the __eq metamethod makes Lua's == between two wrapped objects run op_Equality
		// below, not a comparison of userdata identity.
		L.RegFunction("__eq", new LuaInterface.LuaCSFunction(BattleRootWrap.op_Equality));
		// __tostring reuses a shared ToLua helper, so printing the object in Lua needs no callback
		// of its own.
		L.RegFunction("__tostring", new LuaInterface.LuaCSFunction(LuaInterface.ToLua.op_ToString));
		// RegVar takes the getter first and the setter second, so a read such as obj.CameraX and
		// an assignment to obj.CameraX each reach their own callback.
		L.RegVar("CameraX", new LuaInterface.LuaCSFunction(BattleRootWrap.get_CameraX), new LuaInterface.LuaCSFunction(BattleRootWrap.set_CameraX));
		L.RegVar("CameraY", new LuaInterface.LuaCSFunction(BattleRootWrap.get_CameraY), new LuaInterface.LuaCSFunction(BattleRootWrap.set_CameraY));
		L.RegVar("CameraZ", new LuaInterface.LuaCSFunction(BattleRootWrap.get_CameraZ), new LuaInterface.LuaCSFunction(BattleRootWrap.set_CameraZ));
		L.RegVar("AniSpeed", new LuaInterface.LuaCSFunction(BattleRootWrap.get_AniSpeed), new LuaInterface.LuaCSFunction(BattleRootWrap.set_AniSpeed));
		L.RegVar("AnimationStart", new LuaInterface.LuaCSFunction(BattleRootWrap.get_AnimationStart), new LuaInterface.LuaCSFunction(BattleRootWrap.set_AnimationStart));
		L.RegVar("AnimationFinish", new LuaInterface.LuaCSFunction(BattleRootWrap.get_AnimationFinish), new LuaInterface.LuaCSFunction(BattleRootWrap.set_AnimationFinish));
		L.RegVar("PlayStart", new LuaInterface.LuaCSFunction(BattleRootWrap.get_PlayStart), new LuaInterface.LuaCSFunction(BattleRootWrap.set_PlayStart));
		L.RegVar("DamageStart", new LuaInterface.LuaCSFunction(BattleRootWrap.get_DamageStart), new LuaInterface.LuaCSFunction(BattleRootWrap.set_DamageStart));
		L.RegVar("DeadStart", new LuaInterface.LuaCSFunction(BattleRootWrap.get_DeadStart), new LuaInterface.LuaCSFunction(BattleRootWrap.set_DeadStart));
		L.RegVar("eventFunc", new LuaInterface.LuaCSFunction(BattleRootWrap.get_eventFunc), new LuaInterface.LuaCSFunction(BattleRootWrap.set_eventFunc));
		L.RegVar("isPlaySkill", new LuaInterface.LuaCSFunction(BattleRootWrap.get_isPlaySkill), new LuaInterface.LuaCSFunction(BattleRootWrap.set_isPlaySkill));
		L.RegVar("DATA", new LuaInterface.LuaCSFunction(BattleRootWrap.get_DATA), new LuaInterface.LuaCSFunction(BattleRootWrap.set_DATA));
		// Closes the class table. No further members can be added to BattleRoot after this point.
		L.EndClass();
	}

	/// <summary>
	/// Marks the method as a native-callable LuaCSFunction, so the Lua runtime can call it through
	/// a function pointer.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int OnDestroy(System.IntPtr L)
	{
		int result;
		try
		{
			// Exactly one argument is allowed, the instance itself, so obj:OnDestroy() passes but
			// obj:OnDestroy(1) raises an error.
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			// CheckObject checks that stack slot 1 holds a BattleRoot before the cast. A wrong
			// type becomes an exception that the catch below handles.
			BattleRoot battleRoot = (BattleRoot)LuaInterface.ToLua.CheckObject(L, 1, typeof(BattleRoot));
			battleRoot.OnDestroy();
			// Zero means this callback pushed no values, so the call yields nothing in Lua.
			result = 0;
		}
		catch (System.Exception e)
		{
			// Converts the exception into a Lua error and returns whatever toluaL_exception
			// yields, so the exception never reaches the native Lua runtime.
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int Pause(System.IntPtr L)
	{
		int result;
		try
		{
			// As with OnDestroy, only the instance may be passed. Pause takes no further
			// arguments.
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			BattleRoot battleRoot = (BattleRoot)LuaInterface.ToLua.CheckObject(L, 1, typeof(BattleRoot));
			battleRoot.Pause();
			result = 0;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int Resume(System.IntPtr L)
	{
		int result;
		try
		{
			// Resume is checked the same way as Pause: exactly one stack slot, the instance.
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			BattleRoot battleRoot = (BattleRoot)LuaInterface.ToLua.CheckObject(L, 1, typeof(BattleRoot));
			battleRoot.Resume();
			result = 0;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int Next(System.IntPtr L)
	{
		int result;
		try
		{
			// Next takes only the instance and returns nothing to Lua.
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			BattleRoot battleRoot = (BattleRoot)LuaInterface.ToLua.CheckObject(L, 1, typeof(BattleRoot));
			battleRoot.Next();
			result = 0;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int StartEvent(System.IntPtr L)
	{
		int result;
		try
		{
			// StartEvent takes any number of arguments, so there is no fixed argument count.
			// lua_gettop gives the total number of arguments, the instance included.
			int num = LuaInterface.LuaDLL.lua_gettop(L);
			BattleRoot battleRoot = (BattleRoot)LuaInterface.ToLua.CheckObject(L, 1, typeof(BattleRoot));
			// The event name must be a string in slot 2. Otherwise CheckString raises an error
			// before any arguments are gathered.
			string name = LuaInterface.ToLua.CheckString(L, 2);
			// The extra arguments run from slot 3, and there are num - 2 of them. For
			// obj:StartEvent("hit", 5, "a"), num is 4, so 2 values are packed from slots 3 and 4.
			// With only the instance and a name, the count is 0.
			object[] args = LuaInterface.ToLua.ToParamsObject(L, 3, num - 2);
			battleRoot.StartEvent(name, args);
			result = 0;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int DamageStartEvent(System.IntPtr L)
	{
		int result;
		try
		{
			// Exactly three arguments are required: the instance and two numbers.
			LuaInterface.ToLua.CheckArgsCount(L, 3);
			BattleRoot battleRoot = (BattleRoot)LuaInterface.ToLua.CheckObject(L, 1, typeof(BattleRoot));
			// luaL_checknumber gives a double and raises a Lua error for any argument that is not
			// a number. The cast narrows the value to float, so 0.1 arrives as the nearest float
			// and not the exact double.
			float num = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			float num2 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 3);
			battleRoot.DamageStartEvent(num, num2);
			result = 0;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int DeadStartEvent(System.IntPtr L)
	{
		int result;
		try
		{
			// Exactly two arguments are required: the instance and one number.
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			BattleRoot battleRoot = (BattleRoot)LuaInterface.ToLua.CheckObject(L, 1, typeof(BattleRoot));
			// The number in slot 2 is narrowed from double to float, as in DamageStartEvent.
			float num = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			battleRoot.DeadStartEvent(num);
			result = 0;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int StartCutScene(System.IntPtr L)
	{
		int result;
		try
		{
			// Exactly two arguments are required: the instance and the cut-scene data.
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			BattleRoot battleRoot = (BattleRoot)LuaInterface.ToLua.CheckObject(L, 1, typeof(BattleRoot));
			// The second argument goes through CheckUnityObject and not CheckObject. It must be a
			// Unity object of type CutSceneData, and any other type raises an error.
			CutSceneData data = (CutSceneData)LuaInterface.ToLua.CheckUnityObject(L, 2, typeof(CutSceneData));
			battleRoot.StartCutScene(data);
			result = 0;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int clear(System.IntPtr L)
	{
		int result;
		try
		{
			// clear takes only the instance. Its Lua name is lowercase, matching the C# method.
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			BattleRoot battleRoot = (BattleRoot)LuaInterface.ToLua.CheckObject(L, 1, typeof(BattleRoot));
			battleRoot.clear();
			result = 0;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int op_Equality(System.IntPtr L)
	{
		int result;
		try
		{
			// Lua passes both operands of == to the metamethod, so exactly two values are
			// expected.
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			// ToObject does no type check. A non-Unity operand fails at this cast, and the catch
			// below turns the failure into a Lua error.
			UnityEngine.Object x = (UnityEngine.Object)LuaInterface.ToLua.ToObject(L, 1);
			UnityEngine.Object y = (UnityEngine.Object)LuaInterface.ToLua.ToObject(L, 2);
			// The comparison uses UnityEngine.Object's == operator, because both variables are
			// typed as UnityEngine.Object. That operator follows Unity's equality rules and not
			// plain reference identity.
			bool value = x == y;
			LuaInterface.LuaDLL.lua_pushboolean(L, value);
			// One boolean is pushed, so the callback returns 1.
			result = 1;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_CameraX(System.IntPtr L)
	{
		// obj starts as null, outside the try, so the catch can tell whether an instance was
		// found. If slot 1 held nil, obj stays null and the error reads "attempt to index CameraX
		// on a nil value" instead of the raw exception text.
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			// Casting null gives null here, and the property read on the next line then throws.
			// That throw is what the catch uses to report indexing of a nil value.
			BattleRoot battleRoot = (BattleRoot)obj;
			float cameraX = battleRoot.CameraX;
			// Lua numbers are doubles, so the float widens exactly. A camera X of 2.5f reaches Lua
			// as 2.5.
			LuaInterface.LuaDLL.lua_pushnumber(L, (double)cameraX);
			result = 1;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index CameraX on a nil value");
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_CameraY(System.IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			// Same pattern as get_CameraX: read slot 1, cast it, and keep obj for the nil-specific
			// message.
			obj = LuaInterface.ToLua.ToObject(L, 1);
			BattleRoot battleRoot = (BattleRoot)obj;
			float cameraY = battleRoot.CameraY;
			LuaInterface.LuaDLL.lua_pushnumber(L, (double)cameraY);
			result = 1;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index CameraY on a nil value");
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_CameraZ(System.IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			// Same pattern as get_CameraX, for the Z coordinate.
			obj = LuaInterface.ToLua.ToObject(L, 1);
			BattleRoot battleRoot = (BattleRoot)obj;
			float cameraZ = battleRoot.CameraZ;
			LuaInterface.LuaDLL.lua_pushnumber(L, (double)cameraZ);
			result = 1;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index CameraZ on a nil value");
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_AniSpeed(System.IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			BattleRoot battleRoot = (BattleRoot)obj;
			// AniSpeed is a float and widens to a double for Lua like the camera values.
			float aniSpeed = battleRoot.AniSpeed;
			LuaInterface.LuaDLL.lua_pushnumber(L, (double)aniSpeed);
			result = 1;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index AniSpeed on a nil value");
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_AnimationStart(System.IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			BattleRoot battleRoot = (BattleRoot)obj;
			System.Action animationStart = battleRoot.AnimationStart;
			// Push hands the current System.Action to Lua, which can then call it or store it. A
			// delegate set from a Lua function comes back as that wrapped delegate.
			LuaInterface.ToLua.Push(L, animationStart);
			result = 1;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index AnimationStart on a nil value");
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_AnimationFinish(System.IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			BattleRoot battleRoot = (BattleRoot)obj;
			// Same delegate push as get_AnimationStart, for the finish callback.
			System.Action animationFinish = battleRoot.AnimationFinish;
			LuaInterface.ToLua.Push(L, animationFinish);
			result = 1;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index AnimationFinish on a nil value");
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_PlayStart(System.IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			BattleRoot battleRoot = (BattleRoot)obj;
			// PlayStart is an Action<int>, so Lua gets a callable that expects one integer.
			System.Action<int> playStart = battleRoot.PlayStart;
			LuaInterface.ToLua.Push(L, playStart);
			result = 1;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index PlayStart on a nil value");
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_DamageStart(System.IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			BattleRoot battleRoot = (BattleRoot)obj;
			// DamageStart is an Action<float>, so Lua gets a callable that expects one number.
			System.Action<float> damageStart = battleRoot.DamageStart;
			LuaInterface.ToLua.Push(L, damageStart);
			result = 1;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index DamageStart on a nil value");
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_DeadStart(System.IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			BattleRoot battleRoot = (BattleRoot)obj;
			System.Action deadStart = battleRoot.DeadStart;
			LuaInterface.ToLua.Push(L, deadStart);
			result = 1;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index DeadStart on a nil value");
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_eventFunc(System.IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			BattleRoot battleRoot = (BattleRoot)obj;
			// eventFunc is already a LuaFunction reference, so it is pushed back as that reference
			// with no delegate wrapper.
			LuaInterface.LuaFunction eventFunc = battleRoot.eventFunc;
			LuaInterface.ToLua.Push(L, eventFunc);
			result = 1;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index eventFunc on a nil value");
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_isPlaySkill(System.IntPtr L)
	{
		int result;
		try
		{
			// The field is static, so no instance is read from the stack. The catch passes null
			// and not a nil-index message, since there is no object to be nil.
			LuaInterface.LuaDLL.lua_pushboolean(L, BattleRoot.isPlaySkill);
			result = 1;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_DATA(System.IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			BattleRoot battleRoot = (BattleRoot)obj;
			// DATA is returned as the CutSceneData object stored on the instance.
			CutSceneData dATA = battleRoot.DATA;
			LuaInterface.ToLua.Push(L, dATA);
			result = 1;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index DATA on a nil value");
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int set_CameraX(System.IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			// The setter receives the instance in slot 1 and the new value in slot 2.
			obj = LuaInterface.ToLua.ToObject(L, 1);
			BattleRoot battleRoot = (BattleRoot)obj;
			// A non-number in slot 2 raises an error before the field changes, so a failed
			// assignment leaves the old value in place.
			float cameraX = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			battleRoot.CameraX = cameraX;
			result = 0;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index CameraX on a nil value");
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int set_CameraY(System.IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			BattleRoot battleRoot = (BattleRoot)obj;
			// Same pattern as set_CameraX, for the Y coordinate.
			float cameraY = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			battleRoot.CameraY = cameraY;
			result = 0;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index CameraY on a nil value");
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int set_CameraZ(System.IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			BattleRoot battleRoot = (BattleRoot)obj;
			// Same pattern as set_CameraX, for the Z coordinate.
			float cameraZ = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			battleRoot.CameraZ = cameraZ;
			result = 0;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index CameraZ on a nil value");
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int set_AniSpeed(System.IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			BattleRoot battleRoot = (BattleRoot)obj;
			// The assigned number is narrowed from double to float before it is stored.
			float aniSpeed = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			battleRoot.AniSpeed = aniSpeed;
			result = 0;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index AniSpeed on a nil value");
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int set_AnimationStart(System.IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			BattleRoot battleRoot = (BattleRoot)obj;
			System.Action animationStart = null;
			// The value's Lua type decides how to build the delegate.
			LuaInterface.LuaTypes luaTypes = LuaInterface.LuaDLL.lua_type(L, 2);
			if (luaTypes != LuaInterface.LuaTypes.LUA_TFUNCTION)
			{
				// A value that is not a Lua function must already be a System.Action object, such
				// as one read earlier through the getter. Any other type raises an error in
				// CheckObject.
				animationStart = (System.Action)LuaInterface.ToLua.CheckObject(L, 2, typeof(System.Action));
			}
			else
			{
				LuaInterface.LuaFunction func = LuaInterface.ToLua.ToLuaFunction(L, 2);
				// A plain Lua function is wrapped by DelegateFactory into a System.Action, so C#
				// code can call it like any delegate.
				animationStart = (DelegateFactory.CreateDelegate(typeof(System.Action), func) as System.Action);
			}
			// Plain assignment, so the new delegate replaces any handler stored earlier instead of
			// adding to it.
			battleRoot.AnimationStart = animationStart;
			result = 0;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index AnimationStart on a nil value");
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int set_AnimationFinish(System.IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			BattleRoot battleRoot = (BattleRoot)obj;
			System.Action animationFinish = null;
			LuaInterface.LuaTypes luaTypes = LuaInterface.LuaDLL.lua_type(L, 2);
			// Same two-way conversion as set_AnimationStart: an existing Action object, or a Lua
			// function wrapped by DelegateFactory.
			if (luaTypes != LuaInterface.LuaTypes.LUA_TFUNCTION)
			{
				animationFinish = (System.Action)LuaInterface.ToLua.CheckObject(L, 2, typeof(System.Action));
			}
			else
			{
				LuaInterface.LuaFunction func = LuaInterface.ToLua.ToLuaFunction(L, 2);
				animationFinish = (DelegateFactory.CreateDelegate(typeof(System.Action), func) as System.Action);
			}
			battleRoot.AnimationFinish = animationFinish;
			result = 0;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index AnimationFinish on a nil value");
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int set_PlayStart(System.IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			BattleRoot battleRoot = (BattleRoot)obj;
			System.Action<int> playStart = null;
			LuaInterface.LuaTypes luaTypes = LuaInterface.LuaDLL.lua_type(L, 2);
			// The branch matches set_AnimationStart, but both paths target System.Action<int>.
			if (luaTypes != LuaInterface.LuaTypes.LUA_TFUNCTION)
			{
				playStart = (System.Action<int>)LuaInterface.ToLua.CheckObject(L, 2, typeof(System.Action<int>));
			}
			else
			{
				LuaInterface.LuaFunction func = LuaInterface.ToLua.ToLuaFunction(L, 2);
				// The delegate type given to DelegateFactory must match the field type. Otherwise
				// the as cast yields null and the field is cleared.
				playStart = (DelegateFactory.CreateDelegate(typeof(System.Action<int>), func) as System.Action<int>);
			}
			battleRoot.PlayStart = playStart;
			result = 0;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index PlayStart on a nil value");
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int set_DamageStart(System.IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			BattleRoot battleRoot = (BattleRoot)obj;
			System.Action<float> damageStart = null;
			LuaInterface.LuaTypes luaTypes = LuaInterface.LuaDLL.lua_type(L, 2);
			// Same conversion as the other delegate setters, typed as System.Action<float>.
			if (luaTypes != LuaInterface.LuaTypes.LUA_TFUNCTION)
			{
				damageStart = (System.Action<float>)LuaInterface.ToLua.CheckObject(L, 2, typeof(System.Action<float>));
			}
			else
			{
				LuaInterface.LuaFunction func = LuaInterface.ToLua.ToLuaFunction(L, 2);
				damageStart = (DelegateFactory.CreateDelegate(typeof(System.Action<float>), func) as System.Action<float>);
			}
			battleRoot.DamageStart = damageStart;
			result = 0;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index DamageStart on a nil value");
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int set_DeadStart(System.IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			BattleRoot battleRoot = (BattleRoot)obj;
			System.Action deadStart = null;
			LuaInterface.LuaTypes luaTypes = LuaInterface.LuaDLL.lua_type(L, 2);
			// Same conversion as set_AnimationStart, for the death callback.
			if (luaTypes != LuaInterface.LuaTypes.LUA_TFUNCTION)
			{
				deadStart = (System.Action)LuaInterface.ToLua.CheckObject(L, 2, typeof(System.Action));
			}
			else
			{
				LuaInterface.LuaFunction func = LuaInterface.ToLua.ToLuaFunction(L, 2);
				deadStart = (DelegateFactory.CreateDelegate(typeof(System.Action), func) as System.Action);
			}
			battleRoot.DeadStart = deadStart;
			result = 0;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index DeadStart on a nil value");
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int set_eventFunc(System.IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			BattleRoot battleRoot = (BattleRoot)obj;
			// CheckLuaFunction requires a Lua function in slot 2 and stores a reference to it
			// directly, with no C# delegate wrapper.
			LuaInterface.LuaFunction eventFunc = LuaInterface.ToLua.CheckLuaFunction(L, 2);
			battleRoot.eventFunc = eventFunc;
			result = 0;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index eventFunc on a nil value");
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int set_isPlaySkill(System.IntPtr L)
	{
		int result;
		try
		{
			// The value comes from slot 2 and slot 1 is never read, because the target field is
			// static. A non-boolean in slot 2 raises an error before the field changes.
			bool flag = LuaInterface.LuaDLL.luaL_checkboolean(L, 2);
			BattleRoot.isPlaySkill = flag;
			result = 0;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int set_DATA(System.IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			BattleRoot battleRoot = (BattleRoot)obj;
			// The new value must be a Unity object of type CutSceneData, checked as in
			// StartCutScene.
			CutSceneData data = (CutSceneData)LuaInterface.ToLua.CheckUnityObject(L, 2, typeof(CutSceneData));
			battleRoot.DATA = data;
			result = 0;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index DATA on a nil value");
		}
		return result;
	}
}
