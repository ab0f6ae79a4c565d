/*
 * Applies a full-screen color-inversion shader to the camera image, or copies the image unchanged
 * when the effect is off. Awake sets isRun only when the shader is found and supported. Close
 * clears isRun, which switches OnRenderImage to a plain Blit while keeping the material.
 */
using UnityEngine;

public class InversePP :PostProcessBase
{
	private Shader shader;  // 使用的shader
	
	private Material mat;   // 使用shader创建的材质
	
	private bool isRun;

	public void Awake()
	{
		shader = Shader.Find("PostProcess/Inverse");
		// Leaving isRun false makes OnRenderImage copy each frame unchanged.
		if (shader == null || !shader.isSupported)
		{
			return;
		}
		
		if (mat == null)
			mat = new Material(shader);
		isRun = true;
	}

	public override void Close()
	{
		isRun = false;
	}

	public void OnEnable()
	{
		if (isRun && mat == null)
			mat = new Material(shader);
	}

	public void OnRenderImage(RenderTexture src, RenderTexture dst)
	{
		if (isRun)
		{
			Graphics.Blit(src, dst, mat);
		}
		else
		{
			Graphics.Blit(src,dst);
		}
	}

	/// <summary>
	/// The material is destroyed; OnEnable makes a new one while the effect runs.
	/// </summary>
	public override void OnDisable()
	{
		if (mat != null)
		{
			DestroyImmediate(mat);
		}
	}

	public override void Free()
	{
		if (mat != null)
		{
			DestroyImmediate(mat);
		}
	}
}
