/*
 * Collects HurtValue entries and renders them as one brace-wrapped, comma-separated list, such as
 * {{1,2},{3,4}}.
 */
using System.Collections.Generic;

public class HurtSingleValues {
	public List<HurtValue> mValues = new List<HurtValue>();

	public HurtSingleValues () {
	}

	public void AddValue(HurtValue value) {
		mValues.Add(value);
	}

	public override string ToString () {
		string tableStr = "{";
		for (int i = 0; i < this.mValues.Count; ++i)
		{
			HurtValue value = this.mValues[i];
			// An entry whose text is empty is written as nil, which keeps its position in the
			// list.
			if (value.ToString().Length <= 0)
			{
				tableStr += "nil";
			} else {
				tableStr += value.ToString();
			}
			if (i < this.mValues.Count - 1)
			{
				tableStr += ",";
			}
		}
		tableStr += "}";
		return tableStr;
	}


}
