/*
 * Writes the background music entry as two Lua-style fields, both built from the clip name, so a
 * clip named Forest gives the path "Audio/BGM/Forest.mp3". BGMusic must be assigned, and the
 * second line has no line break.
 */
using UnityEngine;


public class MapMusic : MonoBehaviour {

	[HideInInspector]public AudioClip BGMusic;

	public string GetString()
	{
		string ret = string.Empty;
		ret += WriteSpace (6) + "BGMusicName = \"" + this.BGMusic.name + "\","+ SetEnd();
		ret += WriteSpace (6) + "BGMusicPath =  \"Audio/BGM/"+ this.BGMusic.name + ".mp3\",";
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
