using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One level node of a chapter view; Lua fills and reads its parts through ChapterLevelWrap.
/// </summary>
public class ChapterLevel : MonoBehaviour
{
	public int id;
	public Image iconImg;
	public Button btn;
	public Text title;
	public GameObject locked;
	public GameObject complete;
	public GameObject newTag;
	public Image levelImg;
}
