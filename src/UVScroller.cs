/*
 * Scrolls the renderer's main texture offset by Time.time times a per-axis speed, and disables
 * itself when enabled without a Renderer.
 */
using UnityEngine;

public class UVScroller : MonoBehaviour {
	Renderer myRenderer;

	public float scrollSpeedX = 0.1f;
	public float scrollSpeedY = 0.1f;

	void OnEnable()
	{
		myRenderer = GetComponent<Renderer> ();
		if (!myRenderer) {
			enabled = false;
		}
	}

	void Update()
	{
		float offsetX = Time.time * scrollSpeedX;
		float offsetY = Time.time * scrollSpeedY;

		if (myRenderer) {
			myRenderer.material.SetTextureOffset ("_MainTex", new Vector2 (offsetX, offsetY));
		}
	}
}
