using UnityEngine;

public class ClickBtnLimit : MonoBehaviour
{

	ClickLongPressListener clickListener;

	float counter;

	public float enableTime = 1.0f;
	bool isEnabled = true;
	// Use this for initialization
	void Start()
	{
		// Hooks the first free callback among onClick, onUp and onLongpress. When all three are
		// already set, nothing is hooked.
		clickListener = gameObject.GetComponent<ClickLongPressListener>();
		if (clickListener)
		{
			if (clickListener.onClick == null)
			{
				clickListener.onClick = new System.Action<Vector2>(OnClickBtn);
			}
			else if (clickListener.onUp == null)
			{
				clickListener.onUp = new System.Action<Vector2>(OnClickBtn);
			}
			else if (clickListener.onLongpress == null)
			{
				clickListener.onLongpress = new System.Action<Vector2>(OnClickBtn);
			}

		}
	}

	// Update is called once per frame
	void Update()
	{
		if (!isEnabled)
		{
			// Switched off here, not in OnClickBtn, so that the press which called it is finished first.
			clickListener.enabled = isEnabled;
			counter += Time.deltaTime;
			// With enableTime 1.0, the listener comes back on the first frame where the summed
			// deltas reach 1 second.
			if (counter >= enableTime)
			{
				isEnabled = true;
				clickListener.enabled = isEnabled;
				counter = 0;
			}
		}
	}

	void OnClickBtn(Vector2 v2)
	{
		isEnabled = false;
	}
}
