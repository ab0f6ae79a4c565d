/// <summary>
/// Makes the MainSelectBoxCom component usable from Lua. Register builds a Lua class table, and
/// each method and field name in it routes to one of the static callbacks below. Method callbacks
/// check the exact argument count and take the instance from stack slot 1. They convert the
/// remaining Lua values to C# types, call the component and push any result, returning how many
/// values they left for Lua. Field accessors skip the count check and read or write one member
/// directly. Any C# exception is caught and turned into a Lua error, so it never unwinds through
/// the native Lua call.
/// </summary>
public class MainSelectBoxComWrap
{
	/// <summary>
	/// BeginClass and EndClass bracket the registration, so every RegFunction and RegVar must sit
	/// between them. MonoBehaviour is named as the base type of the Lua class.
	/// </summary>
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(MainSelectBoxCom), typeof(UnityEngine.MonoBehaviour), null);
		L.RegFunction("clear", (LuaInterface.LuaCSFunction)clear);
		L.RegFunction("ShowSelectBox", (LuaInterface.LuaCSFunction)ShowSelectBox);
		L.RegFunction("HideSelectBox", (LuaInterface.LuaCSFunction)HideSelectBox);
		L.RegFunction("InitSelectIndex", (LuaInterface.LuaCSFunction)InitSelectIndex);
		L.RegFunction("SetCurSelectIndex", (LuaInterface.LuaCSFunction)SetCurSelectIndex);
		L.RegFunction("GetCurSelectedSorting", (LuaInterface.LuaCSFunction)GetCurSelectedSorting);
		L.RegFunction("GetIsMergeSameName", (LuaInterface.LuaCSFunction)GetIsMergeSameName);
		// __eq makes Lua's == on two of these objects run op_Equality. __tostring reuses the
		// library's shared formatter.
		L.RegFunction("__eq", (LuaInterface.LuaCSFunction)op_Equality);
		L.RegFunction("__tostring", (LuaInterface.LuaCSFunction)LuaInterface.ToLua.op_ToString);
		// Each RegVar pairs a getter with a setter, so reading or assigning the field from Lua
		// goes through the matching callbacks further down.
		L.RegVar("mTweenerDur", (LuaInterface.LuaCSFunction)get_mTweenerDur, (LuaInterface.LuaCSFunction)set_mTweenerDur);
		L.RegVar("mMask", (LuaInterface.LuaCSFunction)get_mMask, (LuaInterface.LuaCSFunction)set_mMask);
		L.RegVar("mArrow", (LuaInterface.LuaCSFunction)get_mArrow, (LuaInterface.LuaCSFunction)set_mArrow);
		L.RegVar("mBtnList", (LuaInterface.LuaCSFunction)get_mBtnList, (LuaInterface.LuaCSFunction)set_mBtnList);
		L.RegVar("mToggleBtn", (LuaInterface.LuaCSFunction)get_mToggleBtn, (LuaInterface.LuaCSFunction)set_mToggleBtn);
		L.RegVar("mCurNode", (LuaInterface.LuaCSFunction)get_mCurNode, (LuaInterface.LuaCSFunction)set_mCurNode);
		L.RegVar("mUnSelected", (LuaInterface.LuaCSFunction)get_mUnSelected, (LuaInterface.LuaCSFunction)set_mUnSelected);
		L.RegVar("mToggleValueBtn", (LuaInterface.LuaCSFunction)get_mToggleValueBtn, (LuaInterface.LuaCSFunction)set_mToggleValueBtn);
		L.EndClass();
	}

	/// <summary>
	/// MonoPInvokeCallback marks the method as callable from native code, which the Lua runtime
	/// needs on ahead-of-time compiled platforms where managed delegates cannot be marshalled on
	/// the fly.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int clear(System.IntPtr L)
	{
		try
		{
			// Exactly one value, the instance itself, is accepted. Passing extra arguments raises
			// a Lua error instead of having them ignored.
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			MainSelectBoxCom obj = (MainSelectBoxCom)LuaInterface.ToLua.CheckObject(L, 1, typeof(MainSelectBoxCom));
			obj.clear();
			// Returns 0 because nothing was pushed back to Lua.
			return 0;
		}
		catch (System.Exception e)
		{
			// Converts the caught exception into a Lua error that carries its message.
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int ShowSelectBox(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			MainSelectBoxCom obj = (MainSelectBoxCom)LuaInterface.ToLua.CheckObject(L, 1, typeof(MainSelectBoxCom));
			// Lua numbers are doubles and the cast truncates toward zero, so 2.9 passes 2 and -1.5
			// passes -1.
			int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			obj.ShowSelectBox(arg0);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int HideSelectBox(System.IntPtr L)
	{
		try
		{
			// Same shape as ShowSelectBox: the instance plus one integer, truncated the same way.
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			MainSelectBoxCom obj = (MainSelectBoxCom)LuaInterface.ToLua.CheckObject(L, 1, typeof(MainSelectBoxCom));
			int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			obj.HideSelectBox(arg0);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int InitSelectIndex(System.IntPtr L)
	{
		try
		{
			// Needs four stack slots: the instance, an integer, a boolean and a callback.
			LuaInterface.ToLua.CheckArgsCount(L, 4);
			MainSelectBoxCom obj = (MainSelectBoxCom)LuaInterface.ToLua.CheckObject(L, 1, typeof(MainSelectBoxCom));
			int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			bool arg1 = LuaInterface.LuaDLL.luaL_checkboolean(L, 3);
			System.Action arg2 = null;
			LuaInterface.LuaTypes funcType3 = LuaInterface.LuaDLL.lua_type(L, 4);

			// The callback slot takes two forms. A plain Lua function is wrapped into a new
			// System.Action. Anything else must already be a C# System.Action object, or
			// CheckObject raises a type error.
			if (funcType3 != LuaInterface.LuaTypes.LUA_TFUNCTION)
			{
				arg2 = (System.Action)LuaInterface.ToLua.CheckObject(L, 4, typeof(System.Action));
			}
			else
			{
				LuaInterface.LuaFunction func = LuaInterface.ToLua.ToLuaFunction(L, 4);
				// The delegate built by DelegateFactory holds the LuaFunction, so invoking it
				// later from C# calls back into Lua. The 'as' cast yields null instead of throwing
				// if the factory returns another delegate type.
				arg2 = DelegateFactory.CreateDelegate(typeof(System.Action), func) as System.Action;
			}

			obj.InitSelectIndex(arg0, arg1, arg2);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int SetCurSelectIndex(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			MainSelectBoxCom obj = (MainSelectBoxCom)LuaInterface.ToLua.CheckObject(L, 1, typeof(MainSelectBoxCom));
			int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			// The index is truncated from the Lua number as in ShowSelectBox, so 3.0 and 3.7 both
			// arrive as 3.
			obj.SetCurSelectIndex(arg0);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int GetCurSelectedSorting(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			MainSelectBoxCom obj = (MainSelectBoxCom)LuaInterface.ToLua.CheckObject(L, 1, typeof(MainSelectBoxCom));
			int o = obj.GetCurSelectedSorting();
			// One integer is left on the stack, hence the return of 1.
			LuaInterface.LuaDLL.lua_pushinteger(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int GetIsMergeSameName(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			MainSelectBoxCom obj = (MainSelectBoxCom)LuaInterface.ToLua.CheckObject(L, 1, typeof(MainSelectBoxCom));
			bool o = obj.GetIsMergeSameName();
			// The C# bool becomes a Lua boolean, so Lua sees true or false, not 1 or 0.
			LuaInterface.LuaDLL.lua_pushboolean(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int op_Equality(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			// ToObject does not check the type. If an operand is a C# object that is not a
			// UnityEngine.Object, the cast throws and becomes a Lua error.
			UnityEngine.Object arg0 = (UnityEngine.Object)LuaInterface.ToLua.ToObject(L, 1);
			UnityEngine.Object arg1 = (UnityEngine.Object)LuaInterface.ToLua.ToObject(L, 2);
			// Unity's overloaded == treats a destroyed object as equal to null, so from Lua a
			// destroyed component compares equal to nil.
			bool o = arg0 == arg1;
			LuaInterface.LuaDLL.lua_pushboolean(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_mTweenerDur(System.IntPtr L)
	{
		// o is declared outside the try so the catch can tell a nil receiver apart from other
		// failures.
		object o = null;

		try
		{
			// Accessors check neither the argument count nor the type. A receiver of the wrong
			// type shows up as an InvalidCastException from the next line's cast.
			o = LuaInterface.ToLua.ToObject(L, 1);
			MainSelectBoxCom obj = (MainSelectBoxCom)o;
			float ret = obj.mTweenerDur;
			// The float is widened to a Lua number, which is a double.
			LuaInterface.LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			// When slot 1 was nil, o stays null and reading the field throws a
			// NullReferenceException. That case is reported with a Lua-style "attempt to index"
			// message, and every other failure keeps the original exception message.
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index mTweenerDur on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_mMask(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			MainSelectBoxCom obj = (MainSelectBoxCom)o;
			ClickLongPressListener ret = obj.mMask;
			LuaInterface.ToLua.Push(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index mMask on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_mArrow(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			MainSelectBoxCom obj = (MainSelectBoxCom)o;
			UnityEngine.Transform ret = obj.mArrow;
			LuaInterface.ToLua.Push(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index mArrow on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_mBtnList(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			MainSelectBoxCom obj = (MainSelectBoxCom)o;
			System.Collections.Generic.List<UnityEngine.GameObject> ret = obj.mBtnList;
			// PushObject hands Lua a reference to the component's own List instance, so changes
			// made to it from Lua change the component's list directly.
			LuaInterface.ToLua.PushObject(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index mBtnList on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_mToggleBtn(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			MainSelectBoxCom obj = (MainSelectBoxCom)o;
			ClickLongPressListener ret = obj.mToggleBtn;
			LuaInterface.ToLua.Push(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index mToggleBtn on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_mCurNode(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			MainSelectBoxCom obj = (MainSelectBoxCom)o;
			UnityEngine.Transform ret = obj.mCurNode;
			LuaInterface.ToLua.Push(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index mCurNode on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_mUnSelected(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			MainSelectBoxCom obj = (MainSelectBoxCom)o;
			UnityEngine.Transform ret = obj.mUnSelected;
			LuaInterface.ToLua.Push(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index mUnSelected on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_mToggleValueBtn(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			MainSelectBoxCom obj = (MainSelectBoxCom)o;
			UnityEngine.UI.Toggle ret = obj.mToggleValueBtn;
			LuaInterface.ToLua.Push(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index mToggleValueBtn on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int set_mTweenerDur(System.IntPtr L)
	{
		object o = null;

		try
		{
			// Setters treat the receiver the same way as getters: slot 1 is cast without a type
			// check, and slot 2 holds the new value.
			o = LuaInterface.ToLua.ToObject(L, 1);
			MainSelectBoxCom obj = (MainSelectBoxCom)o;
			// The double is narrowed to float, so precision beyond about seven significant digits
			// is dropped.
			float arg0 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			obj.mTweenerDur = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index mTweenerDur on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int set_mMask(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			MainSelectBoxCom obj = (MainSelectBoxCom)o;
			// CheckUnityObject requires slot 2 to hold a ClickLongPressListener and raises a Lua
			// error on a mismatch before the field is touched.
			ClickLongPressListener arg0 = (ClickLongPressListener)LuaInterface.ToLua.CheckUnityObject(L, 2, typeof(ClickLongPressListener));
			obj.mMask = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index mMask on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int set_mArrow(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			MainSelectBoxCom obj = (MainSelectBoxCom)o;
			// Transform gets the same type check, and the field changes only after the check
			// passes.
			UnityEngine.Transform arg0 = (UnityEngine.Transform)LuaInterface.ToLua.CheckUnityObject(L, 2, typeof(UnityEngine.Transform));
			obj.mArrow = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index mArrow on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int set_mBtnList(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			MainSelectBoxCom obj = (MainSelectBoxCom)o;
			// CheckObject requires slot 2 to hold a C# List<GameObject>. The field is then set to
			// that same list reference, not a copy.
			System.Collections.Generic.List<UnityEngine.GameObject> arg0 = (System.Collections.Generic.List<UnityEngine.GameObject>)LuaInterface.ToLua.CheckObject(L, 2, typeof(System.Collections.Generic.List<UnityEngine.GameObject>));
			obj.mBtnList = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index mBtnList on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int set_mToggleBtn(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			MainSelectBoxCom obj = (MainSelectBoxCom)o;
			// mToggleBtn and mMask share the ClickLongPressListener type, so both setters accept
			// the same kind of component.
			ClickLongPressListener arg0 = (ClickLongPressListener)LuaInterface.ToLua.CheckUnityObject(L, 2, typeof(ClickLongPressListener));
			obj.mToggleBtn = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index mToggleBtn on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int set_mCurNode(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			MainSelectBoxCom obj = (MainSelectBoxCom)o;
			// mCurNode takes a Transform under the same check as mArrow.
			UnityEngine.Transform arg0 = (UnityEngine.Transform)LuaInterface.ToLua.CheckUnityObject(L, 2, typeof(UnityEngine.Transform));
			obj.mCurNode = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index mCurNode on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int set_mUnSelected(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			MainSelectBoxCom obj = (MainSelectBoxCom)o;
			// mUnSelected is validated exactly like mCurNode and mArrow.
			UnityEngine.Transform arg0 = (UnityEngine.Transform)LuaInterface.ToLua.CheckUnityObject(L, 2, typeof(UnityEngine.Transform));
			obj.mUnSelected = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index mUnSelected on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int set_mToggleValueBtn(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			MainSelectBoxCom obj = (MainSelectBoxCom)o;
			// Slot 2 must hold a UnityEngine.UI.Toggle, and it is checked before the assignment,
			// as in the other setters.
			UnityEngine.UI.Toggle arg0 = (UnityEngine.UI.Toggle)LuaInterface.ToLua.CheckUnityObject(L, 2, typeof(UnityEngine.UI.Toggle));
			obj.mToggleValueBtn = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index mToggleValueBtn on a nil value" : e.Message);
		}
	}
}
