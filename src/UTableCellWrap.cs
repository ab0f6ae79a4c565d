/*
 * Exposes UTableCell, a MonoBehaviour, to Lua through ToLua. Register declares the class, an
 * equality and a tostring metamethod, and eight properties, each wired to a getter and setter
 * callback below. Every callback takes the raw Lua state and reads the cell from stack slot 1.
 * Getters push one value and return 1, while setters read slot 2, assign it and return 0. Any
 * exception is turned into a Lua error, with a nil-specific message when slot 1 held nothing.
 */
using System;
using LuaInterface;

public class UTableCellWrap
{
	public static void Register(LuaState L)
	{
		// Naming MonoBehaviour as the base ties this class to that base wrapper's registration;
		// every RegFunction and RegVar must sit between BeginClass and EndClass.
		L.BeginClass(typeof(UTableCell), typeof(UnityEngine.MonoBehaviour));
		// Equality goes through op_Equality rather than Lua's default comparison of userdata.
		L.RegFunction("__eq", op_Equality);
		L.RegFunction("__tostring", LuaInterface.ToLua.op_ToString);
		// Each RegVar pairs a property name with its getter and setter, so reading or assigning
		// the field in Lua calls those callbacks.
		L.RegVar("rectTrans", get_rectTrans, set_rectTrans);
		L.RegVar("startPos", get_startPos, set_startPos);
		L.RegVar("maxWidth", get_maxWidth, set_maxWidth);
		L.RegVar("maxHeight", get_maxHeight, set_maxHeight);
		L.RegVar("index", get_index, set_index);
		L.RegVar("row", get_row, set_row);
		L.RegVar("col", get_col, set_col);
		L.RegVar("rowCol", get_rowCol, set_rowCol);
		L.EndClass();
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int op_Equality(IntPtr L)
	{
		try
		{
			// Anything other than exactly two arguments raises an error before either operand is
			// read.
			ToLua.CheckArgsCount(L, 2);
			// Operands are cast to UnityEngine.Object, so a non-Unity value throws
			// InvalidCastException and lands in the catch block.
			UnityEngine.Object obj = (UnityEngine.Object)ToLua.ToObject(L, 1);
			UnityEngine.Object obj2 = (UnityEngine.Object)ToLua.ToObject(L, 2);
			// UnityEngine.Object's overloaded == is used, not reference equality, so a destroyed
			// object compares equal to null.
			bool o = obj == obj2;
			LuaDLL.lua_pushboolean(L, o);
			return 1;
		}
		catch(Exception e)
		{
			// The exception is handed back to Lua as an error, and its return value is what the
			// callback returns to the Lua runtime.
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_rectTrans(IntPtr L)
	{
		object obj = null;
		try
		{
			// A nil in slot 1 gives null, which the cast accepts; the member read then throws
			// NullReferenceException while obj is still null.
			obj = ToLua.ToObject(L, 1);
			UTableCell gen_to_be_invoked = (UTableCell)obj;
			UnityEngine.RectTransform o = gen_to_be_invoked.rectTrans;
			// ToLua.Push wraps the RectTransform as userdata for Lua.
			ToLua.Push(L, o);
			return 1;
		}
		catch(Exception e)
		{
			// When obj is null, the error names the property on a nil value. When slot 1 held a
			// value of the wrong type, the cast threw and obj is non-null, so the exception's own
			// message is kept.
			return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index rectTrans on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_startPos(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			UTableCell gen_to_be_invoked = (UTableCell)obj;
			UnityEngine.Vector2 o = gen_to_be_invoked.startPos;
			ToLua.Push(L, o);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index startPos on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_maxWidth(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			UTableCell gen_to_be_invoked = (UTableCell)obj;
			float o = gen_to_be_invoked.maxWidth;
			// The float is widened to a Lua number, so a value like 0.1f reaches Lua with float
			// rounding, not as an exact 0.1.
			LuaDLL.lua_pushnumber(L, o);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index maxWidth on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_maxHeight(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			UTableCell gen_to_be_invoked = (UTableCell)obj;
			float o = gen_to_be_invoked.maxHeight;
			LuaDLL.lua_pushnumber(L, o);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index maxHeight on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_index(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			UTableCell gen_to_be_invoked = (UTableCell)obj;
			int o = gen_to_be_invoked.index;
			// Integer fields are pushed with lua_pushinteger, unlike the float fields above.
			LuaDLL.lua_pushinteger(L, o);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index index on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_row(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			UTableCell gen_to_be_invoked = (UTableCell)obj;
			int o = gen_to_be_invoked.row;
			LuaDLL.lua_pushinteger(L, o);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index row on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_col(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			UTableCell gen_to_be_invoked = (UTableCell)obj;
			int o = gen_to_be_invoked.col;
			LuaDLL.lua_pushinteger(L, o);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index col on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_rowCol(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			UTableCell gen_to_be_invoked = (UTableCell)obj;
			int o = gen_to_be_invoked.rowCol;
			LuaDLL.lua_pushinteger(L, o);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index rowCol on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_rectTrans(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			UTableCell gen_to_be_invoked = (UTableCell)obj;
			// CheckUnityObject raises an error if slot 2 is not a RectTransform, so a wrong type
			// never reaches the assignment.
			UnityEngine.RectTransform arg0 = (UnityEngine.RectTransform)ToLua.CheckUnityObject(L, 2, typeof(UnityEngine.RectTransform));
			gen_to_be_invoked.rectTrans = arg0;
			// Setters return 0 because they leave no results on the Lua stack.
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index rectTrans on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_startPos(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			UTableCell gen_to_be_invoked = (UTableCell)obj;
			// ToVector2 converts the Lua-side value in slot 2 into a UnityEngine.Vector2 struct.
			UnityEngine.Vector2 arg0 = ToLua.ToVector2(L, 2);
			gen_to_be_invoked.startPos = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index startPos on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_maxWidth(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			UTableCell gen_to_be_invoked = (UTableCell)obj;
			// luaL_checknumber raises a Lua error for non-numeric input, and the cast to float
			// drops precision from the double.
			float arg0 = (float)LuaDLL.luaL_checknumber(L, 2);
			gen_to_be_invoked.maxWidth = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index maxWidth on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_maxHeight(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			UTableCell gen_to_be_invoked = (UTableCell)obj;
			float arg0 = (float)LuaDLL.luaL_checknumber(L, 2);
			gen_to_be_invoked.maxHeight = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index maxHeight on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_index(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			UTableCell gen_to_be_invoked = (UTableCell)obj;
			// The cast truncates toward zero, so 2.7 becomes 2 and -2.7 becomes -2, with no
			// rounding.
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			gen_to_be_invoked.index = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index index on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_row(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			UTableCell gen_to_be_invoked = (UTableCell)obj;
			// The same checked, truncating conversion as in set_index applies to row.
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			gen_to_be_invoked.row = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index row on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_col(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			UTableCell gen_to_be_invoked = (UTableCell)obj;
			// Column values pass through the same truncating integer conversion.
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			gen_to_be_invoked.col = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index col on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_rowCol(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			UTableCell gen_to_be_invoked = (UTableCell)obj;
			// rowCol is stored as given, and this setter does not recompute row or col from it.
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			gen_to_be_invoked.rowCol = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index rowCol on a nil value" : e.Message);
		}
	}
}
