/*
 * Places a UI element over a world target. convertPosition projects the target through
 * targetCamera to the screen, then into the canvas's local space using uiCamera. It can also scale
 * the element by distance. Init fills missing cameras with Camera.main and parks the element
 * off-screen. It also records the starting distance used as the scale reference. While
 * ShakeManager reports shaking, movement stops after the first update if isShakingStop is set.
 */
using UnityEngine;
using System;


public class UUIFollowTarget : MonoBehaviour
{
	/// <summary>
	/// 跟随目标
	/// </summary>
	public Transform target;

	public Camera targetCamera;

	public Camera uiCamera;

	public Transform ui;

	public Canvas canvas;

	public bool destroyUIWhenTargetDestroy;

	public bool changeScaleForDistance;

	public bool justCreateFollow;

	public bool isShakingStop = true;

	/// <summary>
	/// Distance from the target to the camera at Init. Scale is Fomat divided by the current
	/// distance, so 10 at Init and 20 now gives 0.5.
	/// </summary>
	private float Fomat = 0f;

	/// <summary>
	/// Reset by OnDisable and Init so that at least one positioning pass runs even during a shake.
	/// </summary>
	private bool updated = false;

	private Vector3 targetPos;

	void Start()
	{
		Init();
	}

	void OnDisable()
	{
		updated = false;
	}
	void OnEnable()
	{
		Init();
	}
	public void Init()
	{
		if (target != null)
		{
			if (targetCamera == null)
			{
				targetCamera = Camera.main;
			}
			if (uiCamera == null)
			{
				uiCamera = Camera.main;
			}
			if (ui == null)
			{
				ui = transform;
			}

			var rt = ui.GetComponent<RectTransform>();
			if (rt)
			{
				// Keeps the element out of view until Update first positions it.
				rt.anchoredPosition = new Vector2(10000, 10000);
			}

			Fomat = Vector3.Distance(target.position, targetCamera.transform.position);

			if (justCreateFollow)
			{
				// With justCreateFollow, the position captured here is followed instead of the
				// moving target.
				targetPos = target.position;
			}
		}
		updated = false;
	}


	private Vector3 getTargetPosition()
	{
		if (justCreateFollow)
		{
			return targetPos;
		}
		return target.position;
	}
	void Update()
	{
		if (MonoNewSingleton<ShakeManager>.Instance.isShaking)
		{
			if (updated && isShakingStop)
				return;
		}

		convertPosition();
		updated = true;
	}


	private void convertPosition()
	{
		// A destroyed target stops all positioning. With destroyUIWhenTargetDestroy set, the UI
		// object is also destroyed.
		if (target == null)
		{
			if (destroyUIWhenTargetDestroy && ui != null)
			{
				DUtil.Destroy(ui.gameObject);
			}
			return;
		}

		var p = getTargetPosition();
		Vector3 temp = targetCamera.WorldToScreenPoint(p+Vector3.up*0.3f);

		if (ui != null && canvas != null)
		{
			{
				Vector2 temp_f;
				RectTransformUtility.ScreenPointToLocalPointInRectangle(canvas.transform as RectTransform, new Vector2(targetCamera.WorldToScreenPoint(p).x,targetCamera.WorldToScreenPoint(p).y), uiCamera, out temp_f);


				var rt = ui.GetComponent<RectTransform>();
				if (rt)
				{
					rt.anchoredPosition = temp_f;
				}

				if (changeScaleForDistance)
				{
					float distance = Vector3.Distance(p, targetCamera.transform.position);
					if (Math.Abs(distance) > 0f)
					{
						ui.localScale = Vector3.one * Fomat / distance;
					}
				}
			}
		}
	}
}
