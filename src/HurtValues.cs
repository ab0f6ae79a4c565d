/*
 * Parses a hurt-argument string through a Lua function into a list of HurtValue entries, and
 * renders them back as comma-separated text.
 */
using LuaInterface;
using System.Collections.Generic;

public class HurtValues {
	private List<HurtValue> mValues = new List<HurtValue>();

	public HurtValues () {
	}

	public List<HurtValue> Values { get { return this.mValues; } }

	/// <summary>
	/// Restarts the shared Lua state, adds the EffectXlsx/ search path and loads TableValues.lua,
	/// then calls ParseHurtArgsString. A first result that is not a HurtValues becomes an empty
	/// instance, so null is never returned.
	/// </summary>
	public static HurtValues ParseHurtFromString(string value)
	{
		LuaMgr luaMgr = Singleton<LuaMgr>.Instance;
		luaMgr.Restart();
		luaMgr.AddLuaSearchPath("EffectXlsx/");
		luaMgr.lua.DoFile("TableValues.lua");
		object[] objs = luaMgr.CallFunction("ParseHurtArgsString", value);
		HurtValues hurtValues = objs[0] as HurtValues;
		if (null == hurtValues)
		{
			hurtValues = new HurtValues();
		} else {
			Debugger.Log (hurtValues.ToString (), new object[0]);

		}
		return hurtValues;
	}

	public void AddValue(HurtValue values) {
		mValues.Add(values);
	}

	public override string ToString () {
		string tableStr = string.Empty;
		for (int i = 0; i < this.mValues.Count; ++i)
		{
			HurtValue value = this.mValues[i];
			tableStr += value.ToString();
			if (i < this.mValues.Count - 1)
			{
				tableStr += ",";
			}
		}
		return tableStr;
	}

}
