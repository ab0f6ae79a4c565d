/*
 * Parses an attack-argument string through a Lua function into a list of AtkValue entries, and
 * renders them back as comma-separated text.
 */
using LuaInterface;
using System.Collections.Generic;

public class AtkValues {
	private List<AtkValue> mValues = new List<AtkValue>();

	public AtkValues () {
	}

	public List<AtkValue> Values {
		get { return this.mValues; }
	}

	/// <summary>
	/// Restarts the shared Lua state, adds the EffectXlsx/ search path and loads TableValues.lua,
	/// then calls ParseAtkArgsString. A first result that is not an AtkValues becomes an empty
	/// instance, so null is never returned.
	/// </summary>
	public static AtkValues ParseAtkArgsTableFromString(string value)
	{
		LuaMgr luaMgr = Singleton<LuaMgr>.Instance;
		luaMgr.Restart();
		luaMgr.AddLuaSearchPath("EffectXlsx/");
		luaMgr.lua.DoFile("TableValues.lua");
		object[] objs = luaMgr.CallFunction("ParseAtkArgsString", value);
		AtkValues atkValues = objs[0] as AtkValues;
		if (null == atkValues)
		{
			atkValues = new AtkValues();
		} else {
			Debugger.Log (atkValues.ToString (), new object[0]);

		}
		return atkValues;
	}

	public void AddValue(AtkValue value) {
		mValues.Add(value);
	}

	public override string ToString () {
		string tableStr = string.Empty;
		for (int i = 0; i < this.mValues.Count; ++i)
		{
			AtkValue value = this.mValues[i];
			tableStr += value.ToString();
			if (i < this.mValues.Count - 1)
			{
				tableStr += ",";
			}
		}
		return tableStr;
	}

}
