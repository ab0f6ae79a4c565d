/*
 * Holds the id, last and bone strings of one hurt entry, set through public fields, properties or
 * Set methods, and renders them as brace-wrapped text.
 */
using System;

public class HurtValue {
	public String id;
	public String last;
	public String bone;
	public HurtValue () {
	}

	public string ID {
		get { return id; }
		set { this.id = value; }
	}

	public string LAST {
		get { return last; }
		set { this.last = value; }
	}

	public string BONE {
		get { return bone; }
		set { this.bone = value; }
	}

	public void SetID(String id) {
		this.id = id;
	}

	public void SetLast(String last) {
		this.last = last;
	}

	public void SetBone(String bone) {
		this.bone = bone;
	}

	public override string ToString () {
		string tableStr = "{";
		tableStr += id;
		tableStr += ",";
		// Bone is appended only when it is non-empty: id 1, last 2 and bone b give {1,2,b}, while
		// no bone gives {1,2}.
		if (bone != null && bone.Length > 0)
		{
			tableStr += last + ",";
			tableStr += bone;
		} else {
			tableStr += last;
		}
		tableStr += "}";
		return tableStr;
	}

}
