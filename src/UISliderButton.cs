/*
 * Slide-to-confirm control. On release, a slider value at or above Scope snaps to maxValue and
 * invokes onSlideEndCallback. A lower value is tweened back to zero over backSpeed seconds.
 */
using System;
using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

[RequireComponent(typeof(Slider))]
public class UISliderButton : MonoBehaviour, IPointerUpHandler
{
	private Slider mySlider;
	public Action onSlideEndCallback;
	public int Scope = 99;
	public int backSpeed = 1;

	private void Awake()
	{
		mySlider = GetComponent<Slider>();
	}

	void OnEnable()
	{
		mySlider.value = 0f;
	}
	public void clear()
	{
		onSlideEndCallback = null;
	}

	/// <summary>
	/// Moveback runs the same return tween, but only after a 0.5 second delay.
	/// </summary>
	public void Moveback()
	{
		DOTween.To(() => 
			{ return mySlider.value; },
			x => 
			{ mySlider.value = x; }, 0, backSpeed).SetDelay(0.5f);
	}
	public void OnPointerUp(PointerEventData eventData)
	{
		// Scope is compared with the raw slider value, so the default of 99 can only trigger when
		// maxValue is at least 99.
		if (mySlider.value >= Scope)
		{
			mySlider.value = mySlider.maxValue;
			if (onSlideEndCallback != null)
				onSlideEndCallback();
		}
		else if (mySlider.value > 0 && mySlider.value < Scope)
		{
			DOTween.To(() => { return mySlider.value; },
			x => { mySlider.value = x; }, 0, backSpeed);
		}
	}
}
