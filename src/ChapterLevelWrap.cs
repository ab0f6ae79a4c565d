/*
 * Exposes ChapterLevel components to Lua through the tolua binding layer. Register must run
 * against a LuaState to build the Lua class. After that, Lua reads and writes of a ChapterLevel
 * field go to the static get_ and set_ callbacks, and == between two wrapped values goes to
 * op_Equality. Each callback reads its arguments from the Lua stack behind the IntPtr and returns
 * how many values it pushed back. Any C# exception is caught and turned into a Lua error rather
 * than left to escape the callback. No state is kept between calls, and each callback works only
 * on the object found in stack slot 1.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using LuaInterface;

public class ChapterLevelWrap
{
	/// <summary>
	/// Instances carry no data; only the static members are used.
	/// </summary>
	public ChapterLevelWrap()
	{
	}

	/// <summary>
	/// Must be called for a state before Lua code indexes a ChapterLevel. BeginClass and EndClass
	/// bracket the registrations, so every RegFunction and RegVar between them attaches to the
	/// ChapterLevel class.
	/// </summary>
	public static void Register(LuaInterface.LuaState L)
	{
		// MonoBehaviour is named as the base type, and only ChapterLevel's own eight fields are
		// added below.
		L.BeginClass(typeof(ChapterLevel), typeof(UnityEngine.MonoBehaviour), null);
		// Binding __eq means a Lua == on two ChapterLevel values runs op_Equality instead of
		// comparing the Lua-side references.
		L.RegFunction("__eq", new LuaInterface.LuaCSFunction(op_Equality));
		L.RegFunction("__tostring", new LuaInterface.LuaCSFunction(LuaInterface.ToLua.op_ToString));
		// Each RegVar pairs a getter with a setter, so the field is both readable and assignable
		// from Lua: reading level.id calls get_id, and level.id = 5 calls set_id.
		L.RegVar("id", new LuaInterface.LuaCSFunction(get_id), new LuaInterface.LuaCSFunction(set_id));
		L.RegVar("iconImg", new LuaInterface.LuaCSFunction(get_iconImg), new LuaInterface.LuaCSFunction(set_iconImg));
		L.RegVar("btn", new LuaInterface.LuaCSFunction(get_btn), new LuaInterface.LuaCSFunction(set_btn));
		L.RegVar("title", new LuaInterface.LuaCSFunction(get_title), new LuaInterface.LuaCSFunction(set_title));
		L.RegVar("locked", new LuaInterface.LuaCSFunction(get_locked), new LuaInterface.LuaCSFunction(set_locked));
		L.RegVar("complete", new LuaInterface.LuaCSFunction(get_complete), new LuaInterface.LuaCSFunction(set_complete));
		L.RegVar("newTag", new LuaInterface.LuaCSFunction(get_newTag), new LuaInterface.LuaCSFunction(set_newTag));
		L.RegVar("levelImg", new LuaInterface.LuaCSFunction(get_levelImg), new LuaInterface.LuaCSFunction(set_levelImg));
		L.EndClass();
	}

	/// <summary>
	/// Compares with UnityEngine.Object's == operator, so a destroyed object compares equal to nil
	/// and two handles to the same object compare equal. It pushes one boolean and returns 1 for
	/// that single result.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int op_Equality(System.IntPtr L)
	{
		try
		{
			// Exactly two operands are required; any other count throws, and the catch below
			// reports it as a Lua error.
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			// ToObject returns a plain object. If a slot holds something that is not a
			// UnityEngine.Object, this cast throws InvalidCastException, which also ends in the
			// catch.
			UnityEngine.Object a = (UnityEngine.Object)LuaInterface.ToLua.ToObject(L, 1);
			UnityEngine.Object b = (UnityEngine.Object)LuaInterface.ToLua.ToObject(L, 2);
			bool c = a == b;
			LuaInterface.LuaDLL.lua_pushboolean(L, c);

			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
	}

	/// <summary>
	/// Reads the int field and pushes it as a Lua integer, returning 1 for the single pushed value.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_id(System.IntPtr L)
	{
		// o is declared outside the try so the catch can tell the two failure cases apart. If
		// ToObject gave null, the cast yields null, the field read throws NullReferenceException,
		// and the nil-index message is reported. If slot 1 held some other type, the cast throws
		// and e.Message is reported instead.
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			ChapterLevel obj = (ChapterLevel)o;
			int ret = obj.id;
			LuaInterface.LuaDLL.lua_pushinteger(L, ret);

			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index id on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Follows the get_id pattern, but the Image reference is pushed through ToLua.Push rather than
	/// as a number.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_iconImg(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			ChapterLevel obj = (ChapterLevel)o;
			UnityEngine.UI.Image ret = obj.iconImg;
			LuaInterface.ToLua.Push(L, ret);

			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index iconImg on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Pushes the Button reference stored on the level; only the reference is handed over, and no
	/// button state is read here.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_btn(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			ChapterLevel obj = (ChapterLevel)o;
			UnityEngine.UI.Button ret = obj.btn;
			LuaInterface.ToLua.Push(L, ret);

			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index btn on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_title(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			ChapterLevel obj = (ChapterLevel)o;
			UnityEngine.UI.Text ret = obj.title;
			LuaInterface.ToLua.Push(L, ret);

			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index title on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// locked holds a GameObject, not a flag, so Lua receives the object reference itself; complete
	/// and newTag below work the same way.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_locked(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			ChapterLevel obj = (ChapterLevel)o;
			UnityEngine.GameObject ret = obj.locked;
			LuaInterface.ToLua.Push(L, ret);

			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index locked on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_complete(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			ChapterLevel obj = (ChapterLevel)o;
			UnityEngine.GameObject ret = obj.complete;
			LuaInterface.ToLua.Push(L, ret);

			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index complete on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_newTag(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			ChapterLevel obj = (ChapterLevel)o;
			UnityEngine.GameObject ret = obj.newTag;
			LuaInterface.ToLua.Push(L, ret);

			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index newTag on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Same pattern as get_iconImg, reading the second Image field, levelImg.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_levelImg(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			ChapterLevel obj = (ChapterLevel)o;
			UnityEngine.UI.Image ret = obj.levelImg;
			LuaInterface.ToLua.Push(L, ret);

			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index levelImg on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Setters take the target from slot 1 and the new value from slot 2, assign it, and return 0
	/// because nothing is pushed back.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int set_id(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			ChapterLevel obj = (ChapterLevel)o;
			// luaL_checknumber rejects a slot-2 value that is not a number. The double is then
			// truncated toward zero by the cast, so 3.9 stores 3 and -1.5 stores -1.
			int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			obj.id = arg0;

			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index id on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int set_iconImg(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			ChapterLevel obj = (ChapterLevel)o;
			// CheckUnityObject type-checks slot 2 against Image before the assignment. A value of
			// another type fails with a Lua error and leaves iconImg unchanged.
			UnityEngine.UI.Image arg0 = (UnityEngine.UI.Image)LuaInterface.ToLua.CheckUnityObject(L, 2, typeof(UnityEngine.UI.Image));
			obj.iconImg = arg0;

			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index iconImg on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int set_btn(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			ChapterLevel obj = (ChapterLevel)o;
			// Only a Button passes this check; the field is written only after the check succeeds.
			UnityEngine.UI.Button arg0 = (UnityEngine.UI.Button)LuaInterface.ToLua.CheckUnityObject(L, 2, typeof(UnityEngine.UI.Button));
			obj.btn = arg0;

			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index btn on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int set_title(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			ChapterLevel obj = (ChapterLevel)o;
			UnityEngine.UI.Text arg0 = (UnityEngine.UI.Text)LuaInterface.ToLua.CheckUnityObject(L, 2, typeof(UnityEngine.UI.Text));
			obj.title = arg0;

			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index title on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int set_locked(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			ChapterLevel obj = (ChapterLevel)o;
			// The GameObject check here also guards complete and newTag in the setters below, each
			// assigning only after slot 2 passes.
			UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaInterface.ToLua.CheckUnityObject(L, 2, typeof(UnityEngine.GameObject));
			obj.locked = arg0;

			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index locked on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int set_complete(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			ChapterLevel obj = (ChapterLevel)o;
			UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaInterface.ToLua.CheckUnityObject(L, 2, typeof(UnityEngine.GameObject));
			obj.complete = arg0;

			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index complete on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int set_newTag(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			ChapterLevel obj = (ChapterLevel)o;
			UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaInterface.ToLua.CheckUnityObject(L, 2, typeof(UnityEngine.GameObject));
			obj.newTag = arg0;

			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index newTag on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int set_levelImg(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			ChapterLevel obj = (ChapterLevel)o;
			UnityEngine.UI.Image arg0 = (UnityEngine.UI.Image)LuaInterface.ToLua.CheckUnityObject(L, 2, typeof(UnityEngine.UI.Image));
			obj.levelImg = arg0;

			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index levelImg on a nil value" : e.Message);
		}
	}
}
