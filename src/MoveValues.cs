/*
 * Holds a move entry's front and back times plus a list of TableValue entries, filled by a Lua
 * parse of a move-argument string, and renders the list as text.
 */
using System;
using LuaInterface;
using System.Collections.Generic;

public class MoveValues {
	private String mMoveFrontTime;
	private String mMoveBackTime;
	private List<TableValue> mValues = new List<TableValue>();

	public MoveValues () {
	}

	public String MoveFrontTime {
		get { return mMoveFrontTime; }
		set { mMoveFrontTime = value; }
	}

	public String MoveBackTime {
		get { return mMoveBackTime; }
		set { mMoveBackTime = value; }
	}

	public List<TableValue> Values { get { return this.mValues; } }


	/// <summary>
	/// Runs the same Lua restart, search-path and load sequence as the other parsers, then calls
	/// ParseMoveArgsString. A first result that is not a MoveValues becomes an empty instance
	/// rather than null.
	/// </summary>
	public static MoveValues ParseMoveArgsFromString(string value)
	{
		LuaMgr luaMgr = Singleton<LuaMgr>.Instance;
		luaMgr.Restart();
		luaMgr.AddLuaSearchPath("EffectXlsx/");
		luaMgr.lua.DoFile("TableValues.lua");
		object[] objs = luaMgr.CallFunction("ParseMoveArgsString", value);
		MoveValues moveValues = objs[0] as MoveValues;
		if (null == moveValues)
		{
			moveValues = new MoveValues();
		} else {
			Debugger.Log (moveValues.ToString (), new object[0]);
		}
		return moveValues;
	}

	public void AddValue(TableValue value) {
		mValues.Add(value);
	}

	/// <summary>
	/// Needs at least one value: a single entry is returned without outer braces, while several are
	/// wrapped as {a,b}. Only the list is written; the two times are not part of the text.
	/// </summary>
	public override string ToString () {
		if (mValues.Count <= 1)
		{
			return mValues[0].ToString();
		} else {
			string tableStr = "{";
			for (int i = 0; i < this.mValues.Count; ++i)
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
