using UnityEngine;

public class InversePP :PostProcessBase
{
	private Shader shader;  // 使用的shader
	
	private Material mat;   // 使用shader创建的材质
	
	private bool isRun;

	/// <summary>
	/// When the shader is missing or unsupported, isRun stays false and frames pass through
	/// unchanged.
	/// </summary>
	public void Awake()
	{
		shader = Shader.Find("PostProcess/Inverse");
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
	/// The material is destroyed but the field is not cleared; Awake only creates a new one when
	/// the field is null.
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
