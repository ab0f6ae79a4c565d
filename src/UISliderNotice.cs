/*
 * Drives a non-interactive Slider from a Vector2 passed to UpdateSliderValue. Horizontal sliders
 * take x and vertical ones take y.
 */
using UnityEngine;
using UnityEngine.UI;

public class UISliderNotice : MonoBehaviour
{
	private void Awake()
	{
		this.sliderbar = base.GetComponent<Slider>();
		if (this.sliderbar != null)
		{
			this.sliderbar.interactable = false;
		}
	}

	private void Start()
	{
		if (this.sliderbar.direction == Slider.Direction.LeftToRight)
		{
			this.sliderbar.value = 0f;
		}
		if (this.sliderbar.direction == Slider.Direction.RightToLeft)
		{
			this.sliderbar.value = 1f;
		}
		if (this.sliderbar.direction == Slider.Direction.TopToBottom)
		{
			this.sliderbar.value = 0f;
		}
		if (this.sliderbar.direction == Slider.Direction.BottomToTop)
		{
			this.sliderbar.value = 1f;
		}
		this.initFinish = true;
	}

	private void OnEnable()
	{
		// OnEnable runs before Start on first activation, so initFinish limits this reset to later
		// re-enables. Vector2.one gives 0 for LeftToRight and TopToBottom and 1 for the others,
		// the same values Start sets.
		if (this.initFinish && this.isResetOnEnabled)
		{
			this.UpdateSliderValue(Vector2.one);
		}
	}

	public void UpdateSliderValue(Vector2 value)
	{
		if (this.sliderbar != null)
		{
			if (this.sliderbar.direction == Slider.Direction.LeftToRight)
			{
				// The value is inverted here, so an x of 0.25 gives 0.75.
				this.sliderbar.value = 1f - value.x;
			}
			if (this.sliderbar.direction == Slider.Direction.RightToLeft)
			{
				this.sliderbar.value = value.x;
			}
			if (this.sliderbar.direction == Slider.Direction.TopToBottom)
			{
				this.sliderbar.value = 1f - value.y;
			}
			if (this.sliderbar.direction == Slider.Direction.BottomToTop)
			{
				this.sliderbar.value = value.y;
			}
		}
	}

	private Slider sliderbar;

	public bool isResetOnEnabled = true;

	private bool initFinish;
}
