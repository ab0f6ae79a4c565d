/*
 * Exposes the ClickLongPressListener component to Lua scripts through the ToLua binding layer.
 * Register declares the class with MonoBehaviour as its base and maps each Lua-visible name to one
 * of the static callbacks below. Every callback reads its arguments from the Lua stack, with the
 * receiver at index 1 and values from index 2. It then calls or accesses the matching member,
 * pushes any result and returns how many values it pushed. Any exception is caught and raised back
 * into Lua as an error through toluaL_exception. Delegate-typed properties accept either a Lua
 * function, which gets wrapped into a C# delegate, or an existing delegate object.
 */
using System;
using LuaInterface;

/// <summary>
/// Holds only static members and keeps no state of its own, so all state read or written here lives
/// on the ClickLongPressListener objects passed in from Lua, or in that class's static members.
/// </summary>
public class ClickLongPressListenerWrap
{
	/// <summary>
	/// All RegFunction and RegVar calls must sit between BeginClass and EndClass so that the names
	/// are attached to the ClickLongPressListener class table rather than to whatever class was
	/// open before. MonoBehaviour is given as the base type, and the trailing null argument is
	/// passed through to BeginClass unchanged.
	/// </summary>
	public static void Register(LuaState L)
	{
		L.BeginClass(typeof(ClickLongPressListener), typeof(UnityEngine.MonoBehaviour), null);
		L.RegFunction("BlockClick", new LuaCSFunction(BlockClick));
		L.RegFunction("ClickUpdate", new LuaCSFunction(ClickUpdate));
		L.RegFunction("SetPressTime", new LuaCSFunction(SetPressTime));
		L.RegFunction("OnPointerDown", new LuaCSFunction(OnPointerDown));
		L.RegFunction("clear", new LuaCSFunction(clear));
		L.RegFunction("OnClear", new LuaCSFunction(OnClear));
		// Binds Lua's == metamethod to op_Equality so comparisons between two listener userdata go
		// through Unity's equality rules. __tostring reuses ToLua's shared helper instead of a
		// per-class one.
		L.RegFunction("__eq", new LuaCSFunction(op_Equality));
		L.RegFunction("__tostring", new LuaCSFunction(ToLua.op_ToString));
		// Each RegVar pairs a getter with a setter, so Lua code reads and assigns these fields
		// with plain key syntax, such as listener.onClick = f, and the binding routes the access
		// to the callbacks below.
		L.RegVar("onClick", new LuaCSFunction(get_onClick), new LuaCSFunction(set_onClick));
		L.RegVar("onLongpress", new LuaCSFunction(get_onLongpress), new LuaCSFunction(set_onLongpress));
		L.RegVar("onUp", new LuaCSFunction(get_onUp), new LuaCSFunction(set_onUp));
		L.RegVar("onDown", new LuaCSFunction(get_onDown), new LuaCSFunction(set_onDown));
		L.RegVar("onPressDrag", new LuaCSFunction(get_onPressDrag), new LuaCSFunction(set_onPressDrag));
		L.RegVar("onBeginDrag", new LuaCSFunction(get_onBeginDrag), new LuaCSFunction(set_onBeginDrag));
		L.RegVar("onDrag", new LuaCSFunction(get_onDrag), new LuaCSFunction(set_onDrag));
		L.RegVar("onEndDrag", new LuaCSFunction(get_onEndDrag), new LuaCSFunction(set_onEndDrag));
		L.RegVar("onLongPressClick", new LuaCSFunction(get_onLongPressClick), new LuaCSFunction(set_onLongPressClick));
		L.RegVar("onBeginGesture", new LuaCSFunction(get_onBeginGesture), new LuaCSFunction(set_onBeginGesture));
		L.RegVar("onGesture", new LuaCSFunction(get_onGesture), new LuaCSFunction(set_onGesture));
		L.RegVar("onGuideFinish", new LuaCSFunction(get_onGuideFinish), new LuaCSFunction(set_onGuideFinish));
		L.RegVar("onGuideTrigger", new LuaCSFunction(get_onGuideTrigger), new LuaCSFunction(set_onGuideTrigger));
		// These three hold plain values: an int, a float and a bool. Their accessors convert
		// between Lua numbers or booleans and the C# field types, with no delegate wrapping.
		L.RegVar("threshold", new LuaCSFunction(get_threshold), new LuaCSFunction(set_threshold));
		L.RegVar("pressTime", new LuaCSFunction(get_pressTime), new LuaCSFunction(set_pressTime));
		L.RegVar("isBtn", new LuaCSFunction(get_isBtn), new LuaCSFunction(set_isBtn));
		// The setter slot is null, so CanClick is read-only from Lua. It is a static member, so
		// its getter needs no receiver.
		L.RegVar("CanClick", new LuaCSFunction(get_CanClick), null);
		L.RegVar("interactable", new LuaCSFunction(get_interactable), new LuaCSFunction(set_interactable));
		L.EndClass();
	}

	/// <summary>
	/// The attribute marks the method as a native callback target, which AOT platforms such as
	/// IL2CPP require before the Lua runtime can call a static C# method through a function
	/// pointer.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int BlockClick(IntPtr L)
	{
		try
		{
			// Requires exactly zero arguments because BlockClick is static. Lua must call it with
			// dot syntax, ClickLongPressListener.BlockClick(). A colon call would push the
			// receiver as a first argument and fail this count check.
			ToLua.CheckArgsCount(L, 0);
			ClickLongPressListener.BlockClick();
			// Returning 0 tells Lua that the call produced no results.
			return 0;
		}
		catch (Exception e)
		{
			// Converts the exception into a Lua error. Passing null supplies no custom message, in
			// contrast to the property accessors, which pick one.
			return LuaDLL.toluaL_exception(L, e, null);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int ClickUpdate(IntPtr L)
	{
		try
		{
			// Like BlockClick, this is a static call that takes no arguments. Any argument passed
			// from Lua makes the count check throw, and the catch below reports it.
			ToLua.CheckArgsCount(L, 0);
			ClickLongPressListener.ClickUpdate();
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, null);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int SetPressTime(IntPtr L)
	{
		try
		{
			// Expects the receiver and a time value, so a colon call such as
			// listener:SetPressTime(0.5) supplies exactly the two stack slots this checks for.
			ToLua.CheckArgsCount(L, 2);
			// CheckObject validates the type at index 1, so passing something other than a
			// ClickLongPressListener raises an error before SetPressTime runs.
			ClickLongPressListener clickLongPressListener = (ClickLongPressListener)ToLua.CheckObject(L, 1, typeof(ClickLongPressListener));
			// Lua numbers arrive as double and are narrowed to float. For example, 0.1 becomes the
			// nearest float, about 0.100000001, before it reaches SetPressTime.
			float time = (float)LuaDLL.luaL_checknumber(L, 2);
			clickLongPressListener.SetPressTime(time);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, null);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int OnPointerDown(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			ClickLongPressListener clickLongPressListener = (ClickLongPressListener)ToLua.CheckObject(L, 1, typeof(ClickLongPressListener));
			// Lets Lua forward a PointerEventData it already holds, so pointer-down handling can
			// be triggered from script as well as by the event system. The object at index 2 must
			// be of that exact type or a subclass, or CheckObject throws.
			UnityEngine.EventSystems.PointerEventData eventData = (UnityEngine.EventSystems.PointerEventData)ToLua.CheckObject(L, 2, typeof(UnityEngine.EventSystems.PointerEventData));
			clickLongPressListener.OnPointerDown(eventData);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, null);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int clear(IntPtr L)
	{
		try
		{
			// Takes only the receiver. The listener's own clear method does the work, and nothing
			// is returned to Lua.
			ToLua.CheckArgsCount(L, 1);
			ClickLongPressListener clickLongPressListener = (ClickLongPressListener)ToLua.CheckObject(L, 1, typeof(ClickLongPressListener));
			clickLongPressListener.clear();
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, null);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int OnClear(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			ClickLongPressListener clickLongPressListener = (ClickLongPressListener)ToLua.CheckObject(L, 1, typeof(ClickLongPressListener));
			// Uses CheckUnityObject rather than CheckObject, the variant this file uses for
			// UnityEngine.Object-derived arguments such as the GameObject at index 2.
			UnityEngine.GameObject go = (UnityEngine.GameObject)ToLua.CheckUnityObject(L, 2, typeof(UnityEngine.GameObject));
			clickLongPressListener.OnClear(go);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, null);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int op_Equality(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			// ToObject does no type check here. Either operand is cast to UnityEngine.Object, so
			// comparing a listener with a value that is not a UnityEngine.Object throws
			// InvalidCastException, and the catch turns that into a Lua error.
			UnityEngine.Object obj = (UnityEngine.Object)ToLua.ToObject(L, 1);
			UnityEngine.Object objB = (UnityEngine.Object)ToLua.ToObject(L, 2);
			// This is UnityEngine.Object's overloaded == operator, which treats a destroyed object
			// as equal to null. Two references to the same live component compare true, and a
			// destroyed listener compared with nil also compares true.
			bool o = obj == objB;
			LuaDLL.lua_pushboolean(L, o);
			// Returns 1 because exactly one boolean was pushed as the comparison result.
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, null);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_onClick(IntPtr L)
	{
		// Declared outside the try block so the catch can tell whether the receiver itself was
		// missing, as opposed to a failure after it was read.
		object obj = null;
		try
		{
			// No type check is made on the receiver. A value of the wrong type fails at the cast
			// below and is reported with the exception's own message, because obj is then not
			// null.
			obj = ToLua.ToObject(L, 1);
			ClickLongPressListener clickLongPressListener = (ClickLongPressListener)obj;
			Action<UnityEngine.Vector2> onClick = clickLongPressListener.onClick;
			// Pushes whatever delegate the field currently holds, including a combined multicast
			// delegate if C# code has added several handlers.
			ToLua.Push(L, (Delegate)onClick);
			return 1;
		}
		catch (Exception e)
		{
			// Picks the error text. If obj is null, the receiver slot held nil, and Lua sees
			// "attempt to index onClick on a nil value". Otherwise the receiver was present but
			// something else failed, such as the cast, and e.Message is used.
			return LuaDLL.toluaL_exception(L, e, (!(obj == null)) ? e.Message : "attempt to index onClick on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_onLongpress(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ClickLongPressListener clickLongPressListener = (ClickLongPressListener)obj;
			// Same pattern as get_onClick. The field is read once and pushed as a delegate, and
			// the message in the catch again distinguishes a nil receiver.
			Action<UnityEngine.Vector2> onLongpress = clickLongPressListener.onLongpress;
			ToLua.Push(L, (Delegate)onLongpress);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, (!(obj == null)) ? e.Message : "attempt to index onLongpress on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_onUp(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ClickLongPressListener clickLongPressListener = (ClickLongPressListener)obj;
			// Reads the up handler. A nil receiver makes the field access throw
			// NullReferenceException, and the catch reports it using the onUp wording.
			Action<UnityEngine.Vector2> onUp = clickLongPressListener.onUp;
			ToLua.Push(L, (Delegate)onUp);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, (!(obj == null)) ? e.Message : "attempt to index onUp on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_onDown(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ClickLongPressListener clickLongPressListener = (ClickLongPressListener)obj;
			// The down handler uses the same Vector2-taking delegate type as the other pointer
			// callbacks here.
			Action<UnityEngine.Vector2> onDown = clickLongPressListener.onDown;
			ToLua.Push(L, (Delegate)onDown);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, (!(obj == null)) ? e.Message : "attempt to index onDown on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_onPressDrag(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ClickLongPressListener clickLongPressListener = (ClickLongPressListener)obj;
			// Returns the press-drag handler unchanged. This getter does not create a new
			// delegate.
			Action<UnityEngine.Vector2> onPressDrag = clickLongPressListener.onPressDrag;
			ToLua.Push(L, (Delegate)onPressDrag);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, (!(obj == null)) ? e.Message : "attempt to index onPressDrag on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_onBeginDrag(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ClickLongPressListener clickLongPressListener = (ClickLongPressListener)obj;
			// Begin-drag, drag and end-drag have separate fields, each read by its own getter in
			// the same way.
			Action<UnityEngine.Vector2> onBeginDrag = clickLongPressListener.onBeginDrag;
			ToLua.Push(L, (Delegate)onBeginDrag);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, (!(obj == null)) ? e.Message : "attempt to index onBeginDrag on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_onDrag(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ClickLongPressListener clickLongPressListener = (ClickLongPressListener)obj;
			// Pushes the per-frame drag handler.
			Action<UnityEngine.Vector2> onDrag = clickLongPressListener.onDrag;
			ToLua.Push(L, (Delegate)onDrag);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, (!(obj == null)) ? e.Message : "attempt to index onDrag on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_onEndDrag(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ClickLongPressListener clickLongPressListener = (ClickLongPressListener)obj;
			// Pushes the end-of-drag handler.
			Action<UnityEngine.Vector2> onEndDrag = clickLongPressListener.onEndDrag;
			ToLua.Push(L, (Delegate)onEndDrag);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, (!(obj == null)) ? e.Message : "attempt to index onEndDrag on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_onLongPressClick(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ClickLongPressListener clickLongPressListener = (ClickLongPressListener)obj;
			// Pushes the long-press-click handler, which is a separate field from onLongpress.
			Action<UnityEngine.Vector2> onLongPressClick = clickLongPressListener.onLongPressClick;
			ToLua.Push(L, (Delegate)onLongPressClick);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, (!(obj == null)) ? e.Message : "attempt to index onLongPressClick on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_onBeginGesture(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ClickLongPressListener clickLongPressListener = (ClickLongPressListener)obj;
			// Gesture handlers take three parameters, the nested Gesture type, a Vector2 and a
			// float, so the delegate type differs from the single-Vector2 callbacks above.
			Action<ClickLongPressListener.Gesture, UnityEngine.Vector2, float> onBeginGesture = clickLongPressListener.onBeginGesture;
			ToLua.Push(L, (Delegate)onBeginGesture);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, (!(obj == null)) ? e.Message : "attempt to index onBeginGesture on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_onGesture(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ClickLongPressListener clickLongPressListener = (ClickLongPressListener)obj;
			// Same three-parameter delegate type as onBeginGesture.
			Action<ClickLongPressListener.Gesture, UnityEngine.Vector2, float> onGesture = clickLongPressListener.onGesture;
			ToLua.Push(L, (Delegate)onGesture);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, (!(obj == null)) ? e.Message : "attempt to index onGesture on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_onGuideFinish(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ClickLongPressListener clickLongPressListener = (ClickLongPressListener)obj;
			// The guide handlers take a single Vector2 like the pointer callbacks.
			Action<UnityEngine.Vector2> onGuideFinish = clickLongPressListener.onGuideFinish;
			ToLua.Push(L, (Delegate)onGuideFinish);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, (!(obj == null)) ? e.Message : "attempt to index onGuideFinish on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_onGuideTrigger(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ClickLongPressListener clickLongPressListener = (ClickLongPressListener)obj;
			// Pushes the guide-trigger handler.
			Action<UnityEngine.Vector2> onGuideTrigger = clickLongPressListener.onGuideTrigger;
			ToLua.Push(L, (Delegate)onGuideTrigger);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, (!(obj == null)) ? e.Message : "attempt to index onGuideTrigger on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_threshold(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ClickLongPressListener clickLongPressListener = (ClickLongPressListener)obj;
			int threshold = clickLongPressListener.threshold;
			// Pushed as a Lua integer, so Lua sees a whole number without a fractional part.
			LuaDLL.lua_pushinteger(L, threshold);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, (!(obj == null)) ? e.Message : "attempt to index threshold on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_pressTime(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ClickLongPressListener clickLongPressListener = (ClickLongPressListener)obj;
			float pressTime = clickLongPressListener.pressTime;
			// Widening float to double is exact, so the value Lua reads equals the stored float,
			// such as 0.100000001 rather than 0.1.
			LuaDLL.lua_pushnumber(L, (double)pressTime);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, (!(obj == null)) ? e.Message : "attempt to index pressTime on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_isBtn(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ClickLongPressListener clickLongPressListener = (ClickLongPressListener)obj;
			bool isBtn = clickLongPressListener.isBtn;
			LuaDLL.lua_pushboolean(L, isBtn);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, (!(obj == null)) ? e.Message : "attempt to index isBtn on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_CanClick(IntPtr L)
	{
		try
		{
			// No receiver is read because CanClick is static. The catch therefore passes no
			// nil-receiver message.
			LuaDLL.lua_pushboolean(L, ClickLongPressListener.CanClick);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, null);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_interactable(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ClickLongPressListener clickLongPressListener = (ClickLongPressListener)obj;
			// Reads the instance's interactable flag and pushes it as a Lua boolean.
			bool interactable = clickLongPressListener.interactable;
			LuaDLL.lua_pushboolean(L, interactable);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, (!(obj == null)) ? e.Message : "attempt to index interactable on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_onClick(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ClickLongPressListener clickLongPressListener = (ClickLongPressListener)obj;
			Action<UnityEngine.Vector2> onClick;
			// Branches on the Lua type of the new value. A Lua function needs wrapping into a C#
			// delegate, while any other value must already be a delegate object of the exact type.
			LuaTypes luaTypes = LuaDLL.lua_type(L, 2);
			if (luaTypes != LuaTypes.LUA_TFUNCTION)
			{
				// The non-function path, for values such as a delegate obtained earlier from a
				// getter. CheckObject throws if the value at index 2 is not an Action<Vector2>.
				onClick = (Action<UnityEngine.Vector2>)ToLua.CheckObject(L, 2, typeof(Action<UnityEngine.Vector2>));
			}
			else
			{
				// The function path. DelegateFactory builds an Action<Vector2> that invokes the
				// referenced Lua function each time the C# side fires it.
				LuaFunction func = ToLua.ToLuaFunction(L, 2);
				onClick = DelegateFactory.CreateDelegate(typeof(Action<UnityEngine.Vector2>), func) as Action<UnityEngine.Vector2>;
			}
			// Plain assignment replaces any handler already stored, so setting onClick twice from
			// Lua leaves only the second handler active.
			clickLongPressListener.onClick = onClick;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, (!(obj == null)) ? e.Message : "attempt to index onClick on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_onLongpress(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ClickLongPressListener clickLongPressListener = (ClickLongPressListener)obj;
			Action<UnityEngine.Vector2> onLongpress;
			LuaTypes luaTypes = LuaDLL.lua_type(L, 2);
			if (luaTypes != LuaTypes.LUA_TFUNCTION)
			{
				// Same two-way conversion as set_onClick: an existing delegate is type-checked,
				// and a Lua function is wrapped.
				onLongpress = (Action<UnityEngine.Vector2>)ToLua.CheckObject(L, 2, typeof(Action<UnityEngine.Vector2>));
			}
			else
			{
				LuaFunction func = ToLua.ToLuaFunction(L, 2);
				onLongpress = DelegateFactory.CreateDelegate(typeof(Action<UnityEngine.Vector2>), func) as Action<UnityEngine.Vector2>;
			}
			// Overwrites the previous long-press handler instead of adding to it.
			clickLongPressListener.onLongpress = onLongpress;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, (!(obj == null)) ? e.Message : "attempt to index onLongpress on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_onUp(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ClickLongPressListener clickLongPressListener = (ClickLongPressListener)obj;
			Action<UnityEngine.Vector2> onUp;
			LuaTypes luaTypes = LuaDLL.lua_type(L, 2);
			if (luaTypes != LuaTypes.LUA_TFUNCTION)
			{
				onUp = (Action<UnityEngine.Vector2>)ToLua.CheckObject(L, 2, typeof(Action<UnityEngine.Vector2>));
			}
			else
			{
				LuaFunction func = ToLua.ToLuaFunction(L, 2);
				// Wraps a Lua function into an Action<Vector2> for the up event.
				onUp = DelegateFactory.CreateDelegate(typeof(Action<UnityEngine.Vector2>), func) as Action<UnityEngine.Vector2>;
			}
			clickLongPressListener.onUp = onUp;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, (!(obj == null)) ? e.Message : "attempt to index onUp on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_onDown(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ClickLongPressListener clickLongPressListener = (ClickLongPressListener)obj;
			Action<UnityEngine.Vector2> onDown;
			LuaTypes luaTypes = LuaDLL.lua_type(L, 2);
			if (luaTypes != LuaTypes.LUA_TFUNCTION)
			{
				onDown = (Action<UnityEngine.Vector2>)ToLua.CheckObject(L, 2, typeof(Action<UnityEngine.Vector2>));
			}
			else
			{
				LuaFunction func = ToLua.ToLuaFunction(L, 2);
				// Wraps a Lua function into an Action<Vector2> for the down event.
				onDown = DelegateFactory.CreateDelegate(typeof(Action<UnityEngine.Vector2>), func) as Action<UnityEngine.Vector2>;
			}
			clickLongPressListener.onDown = onDown;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, (!(obj == null)) ? e.Message : "attempt to index onDown on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_onPressDrag(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ClickLongPressListener clickLongPressListener = (ClickLongPressListener)obj;
			Action<UnityEngine.Vector2> onPressDrag;
			LuaTypes luaTypes = LuaDLL.lua_type(L, 2);
			if (luaTypes != LuaTypes.LUA_TFUNCTION)
			{
				onPressDrag = (Action<UnityEngine.Vector2>)ToLua.CheckObject(L, 2, typeof(Action<UnityEngine.Vector2>));
			}
			else
			{
				LuaFunction func = ToLua.ToLuaFunction(L, 2);
				onPressDrag = DelegateFactory.CreateDelegate(typeof(Action<UnityEngine.Vector2>), func) as Action<UnityEngine.Vector2>;
			}
			// Assignment replaces any earlier press-drag handler.
			clickLongPressListener.onPressDrag = onPressDrag;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, (!(obj == null)) ? e.Message : "attempt to index onPressDrag on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_onBeginDrag(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ClickLongPressListener clickLongPressListener = (ClickLongPressListener)obj;
			Action<UnityEngine.Vector2> onBeginDrag;
			LuaTypes luaTypes = LuaDLL.lua_type(L, 2);
			if (luaTypes != LuaTypes.LUA_TFUNCTION)
			{
				onBeginDrag = (Action<UnityEngine.Vector2>)ToLua.CheckObject(L, 2, typeof(Action<UnityEngine.Vector2>));
			}
			else
			{
				LuaFunction func = ToLua.ToLuaFunction(L, 2);
				// Wraps a Lua function into the begin-drag delegate.
				onBeginDrag = DelegateFactory.CreateDelegate(typeof(Action<UnityEngine.Vector2>), func) as Action<UnityEngine.Vector2>;
			}
			clickLongPressListener.onBeginDrag = onBeginDrag;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, (!(obj == null)) ? e.Message : "attempt to index onBeginDrag on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_onDrag(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ClickLongPressListener clickLongPressListener = (ClickLongPressListener)obj;
			Action<UnityEngine.Vector2> onDrag;
			LuaTypes luaTypes = LuaDLL.lua_type(L, 2);
			if (luaTypes != LuaTypes.LUA_TFUNCTION)
			{
				onDrag = (Action<UnityEngine.Vector2>)ToLua.CheckObject(L, 2, typeof(Action<UnityEngine.Vector2>));
			}
			else
			{
				LuaFunction func = ToLua.ToLuaFunction(L, 2);
				onDrag = DelegateFactory.CreateDelegate(typeof(Action<UnityEngine.Vector2>), func) as Action<UnityEngine.Vector2>;
			}
			// Replaces the drag handler with the new one.
			clickLongPressListener.onDrag = onDrag;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, (!(obj == null)) ? e.Message : "attempt to index onDrag on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_onEndDrag(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ClickLongPressListener clickLongPressListener = (ClickLongPressListener)obj;
			Action<UnityEngine.Vector2> onEndDrag;
			LuaTypes luaTypes = LuaDLL.lua_type(L, 2);
			if (luaTypes != LuaTypes.LUA_TFUNCTION)
			{
				onEndDrag = (Action<UnityEngine.Vector2>)ToLua.CheckObject(L, 2, typeof(Action<UnityEngine.Vector2>));
			}
			else
			{
				LuaFunction func = ToLua.ToLuaFunction(L, 2);
				onEndDrag = DelegateFactory.CreateDelegate(typeof(Action<UnityEngine.Vector2>), func) as Action<UnityEngine.Vector2>;
			}
			// Replaces the end-drag handler with the new one.
			clickLongPressListener.onEndDrag = onEndDrag;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, (!(obj == null)) ? e.Message : "attempt to index onEndDrag on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_onLongPressClick(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ClickLongPressListener clickLongPressListener = (ClickLongPressListener)obj;
			Action<UnityEngine.Vector2> onLongPressClick;
			LuaTypes luaTypes = LuaDLL.lua_type(L, 2);
			if (luaTypes != LuaTypes.LUA_TFUNCTION)
			{
				onLongPressClick = (Action<UnityEngine.Vector2>)ToLua.CheckObject(L, 2, typeof(Action<UnityEngine.Vector2>));
			}
			else
			{
				LuaFunction func = ToLua.ToLuaFunction(L, 2);
				onLongPressClick = DelegateFactory.CreateDelegate(typeof(Action<UnityEngine.Vector2>), func) as Action<UnityEngine.Vector2>;
			}
			// Replaces the long-press-click handler with the new one.
			clickLongPressListener.onLongPressClick = onLongPressClick;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, (!(obj == null)) ? e.Message : "attempt to index onLongPressClick on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_onBeginGesture(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ClickLongPressListener clickLongPressListener = (ClickLongPressListener)obj;
			Action<ClickLongPressListener.Gesture, UnityEngine.Vector2, float> onBeginGesture;
			LuaTypes luaTypes = LuaDLL.lua_type(L, 2);
			if (luaTypes != LuaTypes.LUA_TFUNCTION)
			{
				// For gesture handlers, both branches use the three-parameter Action type, so a
				// Vector2-only delegate passed here fails CheckObject.
				onBeginGesture = (Action<ClickLongPressListener.Gesture, UnityEngine.Vector2, float>)ToLua.CheckObject(L, 2, typeof(Action<ClickLongPressListener.Gesture, UnityEngine.Vector2, float>));
			}
			else
			{
				LuaFunction func = ToLua.ToLuaFunction(L, 2);
				// DelegateFactory must supply a factory for this three-parameter Action type so
				// the Lua function can be wrapped.
				onBeginGesture = DelegateFactory.CreateDelegate(typeof(Action<ClickLongPressListener.Gesture, UnityEngine.Vector2, float>), func) as Action<ClickLongPressListener.Gesture, UnityEngine.Vector2, float>;
			}
			clickLongPressListener.onBeginGesture = onBeginGesture;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, (!(obj == null)) ? e.Message : "attempt to index onBeginGesture on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_onGesture(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ClickLongPressListener clickLongPressListener = (ClickLongPressListener)obj;
			Action<ClickLongPressListener.Gesture, UnityEngine.Vector2, float> onGesture;
			LuaTypes luaTypes = LuaDLL.lua_type(L, 2);
			if (luaTypes != LuaTypes.LUA_TFUNCTION)
			{
				onGesture = (Action<ClickLongPressListener.Gesture, UnityEngine.Vector2, float>)ToLua.CheckObject(L, 2, typeof(Action<ClickLongPressListener.Gesture, UnityEngine.Vector2, float>));
			}
			else
			{
				LuaFunction func = ToLua.ToLuaFunction(L, 2);
				onGesture = DelegateFactory.CreateDelegate(typeof(Action<ClickLongPressListener.Gesture, UnityEngine.Vector2, float>), func) as Action<ClickLongPressListener.Gesture, UnityEngine.Vector2, float>;
			}
			// Overwrites any gesture handler already present.
			clickLongPressListener.onGesture = onGesture;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, (!(obj == null)) ? e.Message : "attempt to index onGesture on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_onGuideFinish(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ClickLongPressListener clickLongPressListener = (ClickLongPressListener)obj;
			Action<UnityEngine.Vector2> onGuideFinish;
			LuaTypes luaTypes = LuaDLL.lua_type(L, 2);
			if (luaTypes != LuaTypes.LUA_TFUNCTION)
			{
				onGuideFinish = (Action<UnityEngine.Vector2>)ToLua.CheckObject(L, 2, typeof(Action<UnityEngine.Vector2>));
			}
			else
			{
				LuaFunction func = ToLua.ToLuaFunction(L, 2);
				onGuideFinish = DelegateFactory.CreateDelegate(typeof(Action<UnityEngine.Vector2>), func) as Action<UnityEngine.Vector2>;
			}
			// Replaces the guide-finish handler with the new one.
			clickLongPressListener.onGuideFinish = onGuideFinish;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, (!(obj == null)) ? e.Message : "attempt to index onGuideFinish on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_onGuideTrigger(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ClickLongPressListener clickLongPressListener = (ClickLongPressListener)obj;
			Action<UnityEngine.Vector2> onGuideTrigger;
			LuaTypes luaTypes = LuaDLL.lua_type(L, 2);
			if (luaTypes != LuaTypes.LUA_TFUNCTION)
			{
				onGuideTrigger = (Action<UnityEngine.Vector2>)ToLua.CheckObject(L, 2, typeof(Action<UnityEngine.Vector2>));
			}
			else
			{
				LuaFunction func = ToLua.ToLuaFunction(L, 2);
				onGuideTrigger = DelegateFactory.CreateDelegate(typeof(Action<UnityEngine.Vector2>), func) as Action<UnityEngine.Vector2>;
			}
			// Replaces the guide-trigger handler with the new one.
			clickLongPressListener.onGuideTrigger = onGuideTrigger;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, (!(obj == null)) ? e.Message : "attempt to index onGuideTrigger on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_threshold(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ClickLongPressListener clickLongPressListener = (ClickLongPressListener)obj;
			// The Lua number is cast from double to int, which truncates toward zero: 2.9 becomes
			// 2 and -1.5 becomes -1. Values outside the int range give an unspecified result under
			// C#'s unchecked conversion.
			int threshold = (int)LuaDLL.luaL_checknumber(L, 2);
			clickLongPressListener.threshold = threshold;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, (!(obj == null)) ? e.Message : "attempt to index threshold on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_pressTime(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ClickLongPressListener clickLongPressListener = (ClickLongPressListener)obj;
			// Narrowed from double to float. This setter assigns the field directly and does not
			// go through SetPressTime.
			float pressTime = (float)LuaDLL.luaL_checknumber(L, 2);
			clickLongPressListener.pressTime = pressTime;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, (!(obj == null)) ? e.Message : "attempt to index pressTime on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_isBtn(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ClickLongPressListener clickLongPressListener = (ClickLongPressListener)obj;
			// Reads index 2 through the checked boolean accessor. Whether non-boolean values such
			// as numbers are accepted depends on luaL_checkboolean.
			bool isBtn = LuaDLL.luaL_checkboolean(L, 2);
			clickLongPressListener.isBtn = isBtn;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, (!(obj == null)) ? e.Message : "attempt to index isBtn on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_interactable(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			ClickLongPressListener clickLongPressListener = (ClickLongPressListener)obj;
			// Assigns the flag directly to the instance field. A nil receiver leads to the
			// nil-value message in the catch.
			bool interactable = LuaDLL.luaL_checkboolean(L, 2);
			clickLongPressListener.interactable = interactable;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, (!(obj == null)) ? e.Message : "attempt to index interactable on a nil value");
		}
	}
}
