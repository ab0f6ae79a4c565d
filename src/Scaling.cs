/*
 * Gives a pressed UI element a short shrink: OnDown tweens the RectTransform to downValue times
 * the scale captured in Awake, for example from 1 to 0.95, and OnUp tweens it back.
 */
using UnityEngine;
using DG.Tweening;
public class Scaling : UIEffectShow {
	public float time = 0.05f;
	public Ease ease = Ease.Linear;
	public float downValue = 0.95f;

	Vector3 srcScale;
	RectTransform rt;
	Tween outTween;
	Tween andTween;
	
	void Awake() {
		rt = GetComponent<RectTransform>();
		srcScale = transform.localScale;
	}
	void OnEnable() {
		// Restores the captured scale so a disable in mid-press does not leave the element shrunk.
		transform.localScale = srcScale;
	}
	void OnDestroy() {
		if(outTween != null)
			outTween.Kill ();
		if (andTween != null)
			andTween.Kill();
	}
	public override void OnDown ()
	{

		if (rt) {
			outTween = rt.DOScale (new Vector3 (srcScale.x * downValue, srcScale.y * downValue, 0), time).SetEase (ease);
			outTween.OnComplete (() =>
			{
				outTween = null;
			});
			
		}
	}
	public override void OnUp ()
	{
		if (rt) {
			andTween = rt.DOScale (srcScale, time).SetEase (ease);
			andTween.OnComplete (() =>
			{
				andTween = null;
			});
		}
	}

}
