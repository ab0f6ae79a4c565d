/*
 * Fades a full-screen overlay in or out: Process sets the opacity each step and OnGUI draws it.
 */
using UnityEngine;

[AddComponentMenu("Scripts/SceneManager/Fade Transition")]
public class SMFadeTransition : SMTransition
{
	public Texture2D overlayTexture;
	public float progress = 0;
	public float duration = 0.5f;

	void Awake()
	{
		if(overlayTexture == null)
		{
			overlayTexture = new Texture2D(1, 1, TextureFormat.ARGB32, false);
			overlayTexture.SetPixel(0, 0, Color.black);
			overlayTexture.Apply();
		}
	}

	protected override bool Process(float elapsedTime)
	{
		var time = elapsedTime;

		// On OUT, time runs backwards, so opacity falls from 1 to 0: duration 0.5 and elapsed 0.1
		// give progress 0.8, which smooths to 0.896.
		if(state == STATE.OUT)
			time = duration - time;
		
		progress = SMTransitionUtils.SmoothProgress(0, duration, time);
		return elapsedTime < duration;
	}

	public void OnGUI()
	{
		GUI.depth = 0;
		// Restores the previous GUI color so the alpha tint doesn't carry over into later GUI
		// drawing.
		var c = GUI.color;
		GUI.color = new Color(1, 1, 1, progress);
		GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), overlayTexture);
		GUI.color = c;
	}

}
