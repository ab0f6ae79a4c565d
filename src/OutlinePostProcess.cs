/*
 * Draws an outline around objects on the PostEffect layer as a camera post effect. Awake creates a
 * child camera, copied from this one, that renders only that layer over a transparent background.
 * Each frame, OnRenderImage renders that camera into a temporary texture, and the outline material
 * combines this texture with the scene image. Both materials are created on first use through
 * their properties.
 */
using UnityEngine;
using System;

[RequireComponent(typeof(Camera))]
public class OutlinePostProcess :PostProcessBase
{
	Camera additionalCamera;
	
	public Shader drawOccupied;
	public Material OccupiedMaterial
	{
		get
		{
			return this.CheckShaderAndCreateMaterial (drawOccupied, ref occupiedMaterial);
		}
	}
	
	private Material occupiedMaterial;
	
	public Shader targetShader;
	
	public Material TargetMaterial
	{
		get
		{
			return this.CheckShaderAndCreateMaterial (this.targetShader, ref targetMaterial);
		}
	}
	private Material targetMaterial;
	
	public Color outlineColor = Color.red;
	
	[Range(0, 10)]
	public int outlineWidth = 6;
	
	[Range(0, 9)]
	public int iterations = 3;
	
	[Range(0, 1)]
	public float gradient = 1f;
	
	public Color maskColor = Color.clear;

	RenderTexture tempRT;
	
	/// <summary>
	/// Returns the cached material while it still uses the given shader and builds a new one
	/// otherwise. It returns null for a missing or unsupported shader.
	/// </summary>
	protected Material CheckShaderAndCreateMaterial(Shader shader, ref Material material) 
	{
		if (shader == null)
		{
			return null;
		}
		if (shader.isSupported == false)
		{
			return null;
		}
		if (material && material.shader == shader)
			return material;
		
		material = new Material(shader);
		material.hideFlags = HideFlags.DontSave;
		return material;
	}
	
	/// <summary>
	/// Awake sets this to false, so the first frame after it is copied through unchanged and later
	/// frames get the outline.
	/// </summary>
	private bool Rendered = true;

	public void Awake()
	{
		targetShader = Shader.Find("Custom/DrawOutline4");
		drawOccupied = Shader.Find("Custom/DrawOccupied");

		additionalCamera = new GameObject("OutlineCamera").AddComponent<Camera>();
		additionalCamera.transform.SetParent(this.transform);
		additionalCamera.gameObject.AddComponent<FlareLayer>();
		additionalCamera.gameObject.AddComponent<GUILayer>();

		Camera camera = this.transform.GetComponent<Camera>();
		additionalCamera.CopyFrom(camera);
		additionalCamera.clearFlags = CameraClearFlags.SolidColor;
		additionalCamera.backgroundColor =  new Color(1f, 1f, 1f, 0f);
		// The helper's depth is one less than the main camera's.
		additionalCamera.depth = camera.depth -1;
		additionalCamera.cullingMask = 1 << LayerMask.NameToLayer("PostEffect");

		Rendered = false;
	}

	public void OnRenderImage(RenderTexture source, RenderTexture desture)
	{
		if (this.TargetMaterial != null && this.drawOccupied != null && additionalCamera != null && this.isActiveAndEnabled)
		{
			// The previous temporary texture is released before a new one is taken at the source
			// size, so the mask texture always matches the current frame size.
			additionalCamera.targetTexture = null;
			if (tempRT)
			{
				RenderTexture.ReleaseTemporary(tempRT);
			}
			tempRT = RenderTexture.GetTemporary(source.width, source.height, 0, RenderTextureFormat.ARGB32);
			additionalCamera.targetTexture = tempRT;
			additionalCamera.Render();

			this.TargetMaterial.SetTexture("_SceneTex", source); // 场景图
			this.TargetMaterial.SetColor("_Color", this.outlineColor); // 外描边颜色
			this.TargetMaterial.SetColor("_MaskColor", this.maskColor); // 遮罩颜色

			this.TargetMaterial.SetInt("_Width", this.outlineWidth); 
			this.TargetMaterial.SetInt("_Iterations", this.iterations);
			this.TargetMaterial.SetFloat("_Gradient", this.gradient);
			this.TargetMaterial.SetFloat("_StartTime", Time.realtimeSinceStartup);
			
			if (Rendered)
			{
				Graphics.Blit(tempRT, desture, this.TargetMaterial);
			}
			else
			{
				Graphics.Blit(source, desture);
			}
			Rendered = true;
		}
		else 
		{
			Graphics.Blit(source, desture);
		}
	}

	public override void Close()
	{
	}

	public override void Free()
	{
		GameObject.Destroy(additionalCamera.gameObject);
	}

	public override void OnDisable()
	{
	}
}
