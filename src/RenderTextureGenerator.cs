/*
 * Draws one GameObject into a RenderTexture through an offscreen camera placed like a given source
 * camera, optionally swapping the object's material for the shot, and can copy the result into a
 * readable Texture2D. Without a TargetCamera, a disabled camera with a transparent solid
 * background is created once and shared by all instances through the static field.
 */
using UnityEngine;

public class RenderTextureGenerator{

	public int Width;
	public  int Height;
	public RenderTexture Rt;
	public Camera TargetCamera;
	public static Camera RenderTextureCamera; // 共用

    /// <summary>
    /// A height of 0 makes the texture square, e.g. width 256 gives 256x256.
    /// </summary>
    public RenderTextureGenerator(int width, int height = 0) {
        Width = width;
        if (height == 0)
        {
            Height = Width;
        }
        else
        {
            Height = height;
        }
    }

	public RenderTextureGenerator(RenderTexture rt) {
		Rt = rt;
	}

	public RenderTexture GetTargetRenderTexture(Camera sourceCamera, GameObject go, Material renderMat = null) {
		var tCamera = TargetCamera;
		if (!TargetCamera)
		{
			if (!RenderTextureCamera) {
				var obj = new GameObject("RenderTextureCamera");
				var cameraT = obj.AddComponent<Camera>();
				cameraT.enabled = false;
				tCamera = cameraT;
                cameraT.backgroundColor = new Color(0, 0, 0, 0);
                cameraT.clearFlags = CameraClearFlags.SolidColor;
				RenderTextureCamera = cameraT;
			}
			tCamera = RenderTextureCamera;
		}
		tCamera.transform.position = sourceCamera.transform.position;
		tCamera.transform.rotation = sourceCamera.transform.rotation;
		tCamera.transform.localScale = sourceCamera.transform.localScale;

        	// 调整保持宽高比
		CameraUtil.AdjustCamera(tCamera,go);

		// The object needs a MeshRenderer; renderMat takes over its main texture and replaces its
		// material only for the render.
		var render = go.transform.GetComponent<MeshRenderer>();
		Material tempMat = null;
		if (renderMat != null) {
			renderMat.mainTexture = render.material.mainTexture;
			tempMat = render.material;
			render.material = renderMat;
		}

		if (!Rt)
		{
			 // With no size given, the texture takes the world bounds truncated to whole units,
			 // e.g. bounds 3.7 by 2.2 give 3x2.
			 if (Width == 0) {
                Bounds bounds = render.bounds;
				Width = (int)bounds.size.x;
				Height = (int) bounds.size.y;
			}
            Rt = new RenderTexture(Width, Height, 24,RenderTextureFormat.ARGB32);
        }
        // Camera and object shift together far along X and shift back after the render, so their
        // relative placement is kept.
        float moveX = 99999;
        tCamera.transform.Translate(moveX, 0, 0, Space.World);
        go.transform.Translate(moveX, 0, 0, Space.World);
		tCamera.cullingMask = 1 << go.layer;   // 防止相机拍到其他物体，或则指定渲染层级
		tCamera.targetTexture = Rt;
		tCamera.Render();
        tCamera.transform.Translate(-moveX, 0, 0, Space.World);
        go.transform.Translate(-moveX, 0, 0, Space.World);
		if (renderMat != null) {
			render.material = tempMat;
		}
        return Rt;
    }

	public Texture2D GetTexture2D() {
		// ReadPixels reads from RenderTexture.active, so the previously active texture is swapped
		// out and restored afterwards.
		RenderTexture currentActiveRT = RenderTexture.active;
		RenderTexture.active = Rt;
		Texture2D tex = new Texture2D(Rt.width, Rt.height,TextureFormat.ARGB32,false);
		tex.ReadPixels(new Rect(0, 0, tex.width, tex.height), 0, 0);
		tex.Apply();
		RenderTexture.active = currentActiveRT;

		return tex;
	}
}
