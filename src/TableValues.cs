/*
 * Collects TableValue entries and renders them the way a TableValue does, one level up. Two static
 * parsers run the Lua move and attack parse functions and cast the first result to TableValues.
 */
using System;
using LuaInterface;
using System.Collections.Generic;
using System.Linq;

public class TableValues {
	private List<TableValue> mValues = new List<TableValue>();

	public TableValues () {
	}

	/// <summary>
	/// Unlike the other parsers, both methods here return null when the Lua result is not a
	/// TableValues, so callers must check for it. The result is logged only when it is non-null.
	/// </summary>
	public static TableValues ParseMoveArgsTableFromString(string value)
	{
		LuaMgr luaMgr = Singleton<LuaMgr>.Instance;
		luaMgr.Restart();
		luaMgr.AddLuaSearchPath("EffectXlsx/");
		luaMgr.lua.DoFile("TableValues.lua");
		object[] objs = luaMgr.CallFunction("ParseMoveArgsString", value);
		TableValues tableValues = objs[0] as TableValues;
		if (null != tableValues)
		{
			Debugger.Log (tableValues.ToString (), new object[0]);
		}
		return tableValues;
	}

	public static TableValues ParseAtkArgsTableFromString(string value)
	{
		LuaMgr luaMgr = Singleton<LuaMgr>.Instance;
		luaMgr.Restart();
		luaMgr.AddLuaSearchPath("EffectXlsx/");
		luaMgr.lua.DoFile("TableValues.lua");
		object[] objs = luaMgr.CallFunction("ParseAtkArgsString", value);
		TableValues tableValues = objs[0] as TableValues;
		if (null != tableValues)
		{
			Debugger.Log (tableValues.ToString (), new object[0]);
		}
		return tableValues;
	}

	public void AddValue(TableValue value) {
		mValues.Add(value);
	}


	/// <summary>
	/// Needs at least one entry: a single one is returned unwrapped, while entries [a] and [b,c]
	/// give {a,{b,c}}.
	/// </summary>
	public override string ToString () {
		if (mValues.Count <= 1)
		{
			return mValues[0].ToString();
		}
		else
		{
			string tableStr = "{";
			for (int i = 0; i < this.mValues.Count(); ++i)
			{
				tableStr += mValues[i].ToString();
				if (i < this.mValues.Count - 1)
				{
					tableStr += ",";
				}
			}
			tableStr += "}";
			return tableStr;
		}
	}

}
