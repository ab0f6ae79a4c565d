/*
 * Stores an ordered list of strings that can be read and written by index, and renders it as a
 * single value or a brace-wrapped list.
 */
using System;
using System.Collections.Generic;
using System.Linq;

public class TableValue {
	private List<String> mValues = new List<String>();

	public TableValue () {
	}

	public void AddValue(String value) {
		mValues.Add(value);
	}

	public List<String> Datas { get { return this.mValues; } }

	public string this[int index] {
		get{ return mValues[index]; }
		set{ mValues[index] = value; }
	}


	/// <summary>
	/// Needs at least one string: [a] gives a, while [a,b,c] gives {a,b,c}.
	/// </summary>
	public override string ToString () {
		if (mValues.Count <= 1)
		{
			return mValues[0];
		} else {
			string tableStr = "{";
			for (int i = 0; i < this.mValues.Count(); ++i)
			{
				tableStr += mValues[i];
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
