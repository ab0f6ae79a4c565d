/*
 * Fades a full-screen overlay and, while fading in, draws a loading bar near the bottom of the
 * screen. Process sets fadeProgress and copies it into loadProgress only on IN. OnGUI draws the
 * overlay, then a tiled background bar, a tiled foreground scaled by loadProgress and an optional
 * thumb at the foreground's end.
 */
using UnityEngine;

[AddComponentMenu("Scripts/SceneManager/SMProgressBar Transition")]
public class SMProgressBar : SMTransition
{
	public Texture overlayTexture;
	public Texture sliderBg;
	public Texture sliderFore;
	public Texture sliderThumb;
	
	public float fadeProgress = 0;
	public float loadProgress = 0;
	public float duration = 0.5f;

	public Rect bgTile = new Rect();
	public Rect foreTile = new Rect();
	private bool mSliderShow = true;

	protected override bool Process(float elapsedTime)
	{
		var time = elapsedTime;
		
		if(state == STATE.OUT)
			time = duration - time;
		
		fadeProgress = SMTransitionUtils.SmoothProgress(0, duration, time);
		// Zeroing loadProgress on OUT hides the bar while the overlay fades away.
		if (state == STATE.OUT) {
			loadProgress = 0;
		} else {
			loadProgress = fadeProgress;
		}
		return elapsedTime < duration;
	}
	
	public void OnGUI()
	{
		GUI.depth = 0;
		var c = GUI.color;
		GUI.color = new Color(1, 1, 1, fadeProgress);

		GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), overlayTexture);
		fadeProgress = Mathf.Clamp (fadeProgress,0,1.0f);
		if (loadProgress > 0)
		{
			float width = Screen.width * 0.8f;
			var bgRect = new Rect(Screen.width*0.1f,Screen.height*0.95f - 48, width, sliderBg.height);
			DrawTiledTexture(bgRect,sliderBg,bgTile);

			var foreRect = new Rect(bgRect);
			foreRect.width = width * loadProgress;
			foreRect.x += 8;
			foreRect.width -= 18;
			foreRect.y += 17;
			DrawTiledTexture(foreRect,sliderFore,foreTile);
			if(sliderThumb)
			{
				float thumbWidth = sliderThumb.width;
				float thumbHeight= sliderThumb.height;
				Rect thumbPos = new Rect(Screen.width*0.1f + foreRect.width - thumbWidth/2, Screen.height*0.95f - thumbHeight/2 + sliderBg.height/2f,thumbWidth,thumbHeight);
				GUI.DrawTexture(thumbPos, sliderThumb);
			}
		}
		GUI.color = c;
	}

	/// <summary>
	/// Splits the bar into three pieces: a left cap from texture x 0 to tile.xMin, a middle
	/// stretched from the tile region, and a right cap from tile.xMax to the texture edge, flush
	/// with the rect's right side. With texture width 64, tile x 10 to 54 and rect width 200, the
	/// caps are 10 wide and the middle is 180.
	/// </summary>
	private void DrawTiledTexture(Rect rect, Texture tex, Rect tile)
	{
		DrawTextureWithTexCoords(new Rect(rect.x, rect.y, tile.xMin,  tile.height),    tex, new Rect(0, 0, tile.xMin, tile.height));
		DrawTextureWithTexCoords(new Rect(rect.x + tile.xMin, rect.y, rect.width - tile.xMin - (tex.width-tile.xMax), tile.height),    tex, tile);
		DrawTextureWithTexCoords(new Rect(rect.xMax - tex.width+tile.xMax, rect.y, tex.width - tile.xMax, tile.height), tex, new Rect(tile.xMax, 0, tex.width - tile.xMax, tile.height));
	}
	
	/// <summary>
	/// Converts a pixel source rect with a top-left origin into normalised coordinates with a
	/// bottom-left origin. On a 64-high texture, y 0 with height 16 becomes y 0.75 with height
	/// 0.25.
	/// </summary>
	private void DrawTextureWithTexCoords(Rect destRect, Texture tex, Rect sourceRect)
	{
		sourceRect.x = sourceRect.x/tex.width;
		sourceRect.y = 1 - (sourceRect.y + sourceRect.height)/tex.height;
		sourceRect.width = sourceRect.width/tex.width;
		sourceRect.height = sourceRect.height/tex.height;
		GUI.DrawTextureWithTexCoords(destRect, tex, sourceRect, true);
		
	}
}
