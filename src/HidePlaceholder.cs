/*
 * Each frame hides the placeholder object ph while the InputField or TMP_InputField on this object
 * has focus and shows it otherwise; when both exist, only the legacy InputField is checked.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
public class HidePlaceholder : MonoBehaviour
{
	[SerializeField]
	private GameObject ph;
	private InputField _inputField;
	private TMP_InputField tmp_inputField;
	void Start () {
		_inputField = GetComponent<InputField>();
		tmp_inputField = GetComponent<TMP_InputField>();
	}
	
	// Update is called once per frame
	void Update ()
	{
		if (_inputField)
		{
			if (_inputField.isFocused)
			{
				ph.SetActive(false);
			}
			else
			{
				ph.SetActive(true);	
			}
		}else if (tmp_inputField)
		{
			if (tmp_inputField.isFocused)
			{
				ph.SetActive(false);
			}
			else
			{
				ph.SetActive(true);	
			}
		}
	}
}
