using UnityEngine;

/// <summary>
/// An animated object of the map, found by id under the map's Animations child (MapInfo).
/// </summary>
public class MapAnimation : MonoBehaviour
{
	public int id;
	public Animator animator;
	public string currState;

	public string GetString()
	{
		string ret = string.Empty;
		ret = ret + "{" + SetEnd();
		ret = ret + WriteSpace (10) + "id = " + this.id + "," + SetEnd();
		ret = ret + WriteSpace (10) + "currState = \"" + this.currState + "\"," + SetEnd()
			+ WriteSpace (8) + "},"+ SetEnd();
		return ret;
	}

	string SetEnd()
	{
		string ret = string.Empty;
		ret += "\r\n";
		return ret;
	}

	string WriteSpace(int index)
	{
		string ret = string.Empty;
		for (int i = 0; i < index; ++i)
		{
			ret += "\t";
		}
		return ret;
	}
}
