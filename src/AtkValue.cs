/*
 * Holds one attack entry and renders it as brace-delimited text. The entry has an animation name
 * that defaults to "attack", a list of data tables, a max round time, an attack point and a list
 * of further tables. Each setter method writes the same field as its matching property, and the
 * Add methods append tables in call order. ToString then concatenates everything in a fixed
 * sequence.
 */
using System.Collections.Generic;

public class AtkValue {
	private string mMax_round_time = null;
	private string mAttackPoint = null;
	private string mAnitamtionName = "attack";
	private List<TableValue> mDatas = new List<TableValue>();
	private List<TableValue> mAtkValues = new List<TableValue>();

	public AtkValue () {
	}

	public void SetAnitamtionName(string name){
		mAnitamtionName = name;
	}

	public string AnimationName {
		get { return mAnitamtionName; }
		set { mAnitamtionName = value; }
	}

	public string MAX_ROUND_TIME {
		get { return mMax_round_time; }
		set { mMax_round_time = value; }
	}

	public string ATTACK_POINT {
		get { return mAttackPoint; }
		set { mAttackPoint = value; }
	}

	public List<TableValue> REMOTE_VALUES {
		get { return this.mAtkValues; }
	}

	public List<TableValue> Datas {
		get { return this.mDatas; }
	}

	public void AddDatas(TableValue value) {
		mDatas.Add(value);
	}

	public void SetMaxRoundTime(string time) {
		mMax_round_time = time;
	}

	public void SetAtkPoint(string point) {
		mAttackPoint = point;
	}

	public void AddAtkValues(TableValue value) {
		mAtkValues.Add(value);
	}

	/// <summary>
	/// Example: name attack, data [A,B], time 3, point p and values [X] give {attack,{A,B},3,p,X}.
	/// With no data the result is {attack,}, and the time, point and values are left out entirely.
	/// </summary>
	public override string ToString () {
		string tableStr = "{";
		tableStr += this.mAnitamtionName + ',';
		if (this.mDatas.Count > 0)
		{
			tableStr += "{";
			for (int i = 0; i < this.mDatas.Count; ++i)
			{
				TableValue value = mDatas[i];
				tableStr += value.ToString();
				if (i < this.mDatas.Count - 1)
				{
					tableStr += ",";
				}
			}
			tableStr += "}";
			tableStr += ",";
			tableStr += this.mMax_round_time;
			tableStr += ",";
			tableStr += this.mAttackPoint;
			tableStr += ',';
			if (this.mAtkValues.Count > 0)
			{
				for (int i = 0; i < this.mAtkValues.Count; ++i)
				{
					TableValue value = mAtkValues[i];
					tableStr += value.ToString();
					if (i < this.mAtkValues.Count - 1)
					{
						tableStr += ",";
					}
				}
			}
		}
		tableStr += "}";
		return tableStr;
	}
}
