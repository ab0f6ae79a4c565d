/*
 * Shows a base texture on a quad and fades emotion textures over it through a blend shader.
 * SetBase builds or reuses the quad, and SetEmotion loads a blend into shader slot 1 or 2
 * depending on state; both start a timed fade that Update drives and BlendEnd finishes. State 0
 * means no blend, 1 one blend in slot 1, and 2 a newer blend in slot 2.
 */
using UnityEngine;

public class PlayEmotion : MonoBehaviour {
	string shader = "Mine/Blend_Texture_Colored";

	Texture2D sprite;
	Texture2D blend;

	int state = 0;
	float totalTime;
	float leftTime;
	bool start = false;
	int toOpacity = 0;

	// Use this for initialization
	void Start () {
		
	}

	void SetBlendOpacity(float Opacity)
	{
		MeshRenderer ren = this.gameObject.GetComponent<MeshRenderer>();
		if (ren)
		{
			ren.material.SetFloat ("_Opacity", Opacity);
		}
	}
		
	void BlendEnd()
	{
		start = false;
		MeshRenderer ren = this.gameObject.GetComponent<MeshRenderer> ();
		if (ren) {
			if (state == 0) {
				ren.material.SetFloat ("_Opacity", toOpacity);
			} else if (state == 1) {
				ren.material.SetFloat ("_Opacity", toOpacity);
			} else {
				// Moves slot 2 into slot 1 so the next blend can load into slot 2 again; state
				// stays 2.
				ren.material.SetTexture ("_Blend1Tex", ren.material.GetTexture ("_Blend2Tex"));
				ren.material.SetVector ("_Blend1Size", ren.material.GetVector ("_Blend2Size"));
				ren.material.SetVector ("_Blend1OffSet", ren.material.GetVector ("_Blend2OffSet"));
				ren.material.SetInt ("_State", 1);
				ren.material.SetFloat ("_Opacity", toOpacity);
			}
		}
	}

	public void SetBase(Texture2D baseSprite, float time  = 0.0f)
	{
		sprite = baseSprite;

		MeshFilter mf = this.gameObject.GetComponent<MeshFilter>();
		MeshRenderer ren = this.gameObject.GetComponent<MeshRenderer>();
		// Without a MeshFilter, both components and a material from the named shader are added;
		// ren.material gives this renderer its own material instance.
		if (!mf) {
			mf = this.gameObject.AddComponent<MeshFilter> ();
			ren = this.gameObject.AddComponent<MeshRenderer> ();
			Material mat = new Material (Shader.Find (shader));
			ren.material = mat;
		}
		int x = sprite.width;
		int y = sprite.height;

		// The quad is built from the texture's pixel width and height with its pivot at (0.5,
		// 0.5).
		Mesh m0 = MeshGenerator.CreateSquareMeshWithPivot (x, y, 1, 1, 0.5f, 0.5f);
		mf.sharedMesh = m0; 
		ren.material.SetTexture ("_MainTex", sprite);
		ren.material.SetVector ("_MainSize", new Vector4(x, y, 0, 0));

		// Either way the fade targets opacity 0, and state returns to 0 so the next SetEmotion
		// uses slot 1.
		if (state == 0) {
			ren.material.SetInt ("_State", 0);
			toOpacity = 0;
		} else {
			ren.material.SetInt ("_State", 1);
			toOpacity = 0;
		}

		state = 0;
		totalTime = time;
		leftTime = time;
		start = true;
	}

	public void SetEmotion(Texture2D blendSprite, Vector2 offset, float time  = 0.0f)
	{
		blend = blendSprite;

		MeshRenderer ren = this.gameObject.GetComponent<MeshRenderer>();
		if (ren) {
			int x1 = blend.width;
			int y1 = blend.height;
			if (state == 0) {
				ren.material.SetTexture ("_Blend1Tex", blend); 
				ren.material.SetVector ("_Blend1Size", new Vector4(x1, y1, 0, 0));
				ren.material.SetVector ("_Blend1OffSet", new Vector4(offset.x, offset.y, 0, 0));
				ren.material.SetInt ("_State", 1); 
				ren.material.SetFloat ("_Opacity", 0);

				state = 1;
				toOpacity = 1;
			} else {
				ren.material.SetTexture ("_Blend2Tex", blend);
				ren.material.SetVector ("_Blend2Size", new Vector4(x1, y1, 0, 0));
				ren.material.SetVector ("_Blend2OffSet", new Vector4(offset.x, offset.y, 0, 0));
				ren.material.SetInt ("_State", 2);
				ren.material.SetFloat ("_Opacity", 0);

				state = 2;
				toOpacity = 1;
			}
		}
		totalTime = time;
		leftTime = time;
		start = true;
	}

	// Update is called once per frame
	void Update () {
		if (start) {
			// A time of 0 lands here on the first frame, so the division below never sees a
			// totalTime of 0.
			if (leftTime <= 0) {
				SetBlendOpacity(1);
				BlendEnd ();
			} else {
				// Opacity is |toOpacity - leftTime/totalTime|: fading to 1 over 2 s gives 0 at the
				// start, 0.5 after 1 s, and then 1; fading to 0 runs from 1 down.
				SetBlendOpacity(Mathf.Abs (toOpacity - leftTime / totalTime));
				leftTime -= Time.deltaTime;
			}
		}
	}
}
