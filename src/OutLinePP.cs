/*
 * Draws an outline around objects on one render layer. A helper camera renders those objects with
 * a solid-colour replacement shader into an off-screen mask just before the main camera draws.
 * Once the scene image is finished, the mask is blurred in widening passes, run through a cutoff
 * shader and composited over the scene. isRun gates every step. OnDisable, Close and Free each
 * destroy the materials, but only Free destroys the helper camera.
 */
using System;
using UnityEngine;

public class OutLinePP : PostProcessBase
{
	/// <summary>
	/// Camera that renders the mask; if left unassigned, Awake creates one and sets it up from this
	/// object's camera.
	/// </summary>
	public Camera outlineCamera;

	private Material solidMaterail;

	private Material compositeMaterial;

	private Material blurMaterial;

	private Material cutoffMaterial;

	private RenderTexture outlineRenderTex;

	/// <summary>
	/// True only once Awake has built all four materials and the mask texture; the render callbacks
	/// skip the effect while it is false.
	/// </summary>
	private bool isRun;

	/// <summary>
	/// Number of blur passes; each pass widens the tap offset by Spread, and zero leaves the mask
	/// unblurred.
	/// </summary>
	public int iterations = 2;

	private float Spread = 0.8f;

	public void Awake()
	{
		// Materials are built only here; each stays null when its shader is missing or
		// unsupported. OnEnable rebuilds those OnDisable destroyed while the effect runs; Close
		// and Free stop the effect for good.
		Shader shader = Shader.Find("Custom/SolidColor");
		if (!this.solidMaterail && shader && shader.isSupported)
		{
			this.solidMaterail = new Material(shader);
		}
		Shader shader2 = Shader.Find("Custom/OutLineComposer");
		if (!this.compositeMaterial && shader2 && shader2.isSupported)
		{
			this.compositeMaterial = new Material(shader2);
		}
		Shader shader3 = Shader.Find("Custom/OutLineBlur");
		if (!this.blurMaterial && shader3 && shader3.isSupported)
		{
			this.blurMaterial = new Material(shader3);
		}
		Shader shader4 = Shader.Find("Custom/OutLineCutoff");
		if (!this.cutoffMaterial && shader4 && shader4.isSupported)
		{
			this.cutoffMaterial = new Material(shader4);
		}
		if (!this.outlineRenderTex && this.solidMaterail && this.compositeMaterial && this.blurMaterial && this.cutoffMaterial)
		{
			if (this.outlineCamera == null)
			{
				Camera component = base.GetComponent<Camera>();
				GameObject gameObject = new GameObject("ppCamera");
				this.outlineCamera = gameObject.AddComponent<Camera>();
				gameObject.SetParent(component.transform);
				this.outlineCamera.fieldOfView = component.fieldOfView;
				this.outlineCamera.clearFlags = CameraClearFlags.Color;
				this.outlineCamera.backgroundColor = new Color(0f, 0f, 0f, 0f);
				// Transparent black clearing leaves the mask empty wherever nothing is drawn; 2048
				// is 1 << 11, so only layer 11 is drawn.
				this.outlineCamera.cullingMask = 2048;
			}
			else
			{
				this.outlineCamera.enabled = true;
			}
			// Sized once from the helper camera with a 16-bit depth buffer and not resized
			// afterwards.
			this.outlineRenderTex = new RenderTexture(this.outlineCamera.pixelWidth, this.outlineCamera.pixelHeight, 16);
			this.isRun = true;
		}
	}

	public void OnEnable()
	{
		if (this.isRun)
		{
			this.Awake();
		}
	}

	public void OnPreRender()
	{
		if (!this.isRun)
		{
			return;
		}
		this.outlineCamera.targetTexture = this.outlineRenderTex;
		// An empty replacement tag makes every visible object draw with the solid-colour shader,
		// giving a flat silhouette mask.
		this.outlineCamera.RenderWithShader(this.solidMaterail.shader, string.Empty);
	}

	public void OnRenderImage(RenderTexture source, RenderTexture desture)
	{
		if (!this.isRun)
		{
			Graphics.Blit(source, desture);
			return;
		}
		RenderTexture temporary = RenderTexture.GetTemporary(this.outlineRenderTex.width, this.outlineRenderTex.height, 0);
		this.MixRender(this.outlineRenderTex, ref temporary);
		// The plain copy comes first so the composite pass then draws onto the finished scene.
		Graphics.Blit(source, desture);
		Graphics.Blit(temporary, desture, this.compositeMaterial);
		RenderTexture.ReleaseTemporary(temporary);
	}

	private void MixRender(RenderTexture in_outerTexture, ref RenderTexture _renderTexture)
	{
		RenderTexture renderTexture = RenderTexture.GetTemporary(in_outerTexture.width, in_outerTexture.height, 0);
		RenderTexture renderTexture2 = RenderTexture.GetTemporary(in_outerTexture.width, in_outerTexture.height, 0);
		// Ping-pong: each pass blurs the first buffer into the second and copies it back, so the
		// first buffer always holds the latest result.
		Graphics.Blit(in_outerTexture, renderTexture);
		for (int i = 0; i < this.iterations; i++)
		{
			this.FourTapCone(renderTexture, renderTexture2, i);
			Graphics.Blit(renderTexture2, renderTexture);
		}
		// The unblurred mask is drawn through the cutoff material into the blurred buffer, and
		// that shader decides how the two combine.
		Graphics.Blit(in_outerTexture, renderTexture, this.cutoffMaterial);
		Graphics.Blit(renderTexture, _renderTexture);
		RenderTexture.ReleaseTemporary(renderTexture);
		RenderTexture.ReleaseTemporary(renderTexture2);
	}

	public void FourTapCone(RenderTexture source, RenderTexture dest, int iteration)
	{
		// The offset grows each pass: 0.5 on pass 0, 1.3 on pass 1 and 2.1 on pass 2, sampling
		// four diagonal neighbours.
		float num = 0.5f + (float)iteration * this.Spread;
		Graphics.BlitMultiTap(source, dest, this.blurMaterial, new Vector2[]
		{
			new Vector2(num, num),
			new Vector2(-num, num),
			new Vector2(num, -num),
			new Vector2(-num, -num)
		});
	}

	public override void Close()
	{
		if (this.solidMaterail != null)
		{
			UnityEngine.Object.DestroyImmediate(this.solidMaterail);
		}
		if (this.compositeMaterial != null)
		{
			UnityEngine.Object.DestroyImmediate(this.compositeMaterial);
		}
		if (this.blurMaterial != null)
		{
			UnityEngine.Object.DestroyImmediate(this.blurMaterial);
		}
		if (this.cutoffMaterial != null)
		{
			UnityEngine.Object.DestroyImmediate(this.cutoffMaterial);
		}
		this.outlineRenderTex = null;
		this.isRun = false;
		// Unlike Free, this keeps the helper camera and only disables it.
		this.outlineCamera.enabled = false;
	}

	public override void Free()
	{
		if (this.solidMaterail != null)
		{
			UnityEngine.Object.DestroyImmediate(this.solidMaterail);
		}
		if (this.compositeMaterial != null)
		{
			UnityEngine.Object.DestroyImmediate(this.compositeMaterial);
		}
		if (this.blurMaterial != null)
		{
			UnityEngine.Object.DestroyImmediate(this.blurMaterial);
		}
		if (this.cutoffMaterial != null)
		{
			UnityEngine.Object.DestroyImmediate(this.cutoffMaterial);
		}
		this.outlineRenderTex = null;
		this.isRun = false;
		// Destroys the helper camera's whole game object, including one that Awake created.
		UnityEngine.Object.Destroy(this.outlineCamera.gameObject);
	}

	/// <summary>
	/// isRun and the mask texture are left intact here, which is the state OnEnable checks before
	/// resuming.
	/// </summary>
	public override void OnDisable()
	{
		if (this.solidMaterail != null)
		{
			UnityEngine.Object.DestroyImmediate(this.solidMaterail);
		}
		if (this.compositeMaterial != null)
		{
			UnityEngine.Object.DestroyImmediate(this.compositeMaterial);
		}
		if (this.blurMaterial != null)
		{
			UnityEngine.Object.DestroyImmediate(this.blurMaterial);
		}
		if (this.cutoffMaterial != null)
		{
			UnityEngine.Object.DestroyImmediate(this.cutoffMaterial);
		}
	}
}
