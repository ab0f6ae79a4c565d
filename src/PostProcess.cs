/*
 * Applies one shader to the whole camera image after a successful Open and passes the image
 * through unchanged otherwise. The material is made once and reused until OnDisable or Free
 * destroys it, after which Open makes a new one.
 */
using System;
using UnityEngine;

public class PostProcess : MonoBehaviour
{
	public Shader shader;

	private Material mat;

	private bool isRun;

	public void Open()
	{
		if (this.shader == null || !this.shader.isSupported)
		{
			return;
		}
		if (this.mat == null)
		{
			this.mat = new Material(this.shader);
		}
		this.isRun = true;
	}

	public void Close()
	{
		this.isRun = false;
	}

	private void OnRenderImage(RenderTexture src, RenderTexture dst)
	{
		if (this.isRun)
		{
			Graphics.Blit(src, dst, this.mat);
		}
		else
		{
			Graphics.Blit(src, dst);
		}
	}

	private void OnDisable()
	{
		if (this.mat != null)
		{
			UnityEngine.Object.DestroyImmediate(this.mat);
		}
	}

	public void Free()
	{
		if (this.mat != null)
		{
			UnityEngine.Object.DestroyImmediate(this.mat);
		}
	}
}
