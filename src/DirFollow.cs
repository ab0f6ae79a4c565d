/*
 * Turns the object toward its direction of travel, measured from the position recorded in the
 * previous LateUpdate, pointing the left axis there (right when x scale is negative). localScale
 * is reset to before each Update.
 */
using UnityEngine;
using System;

public class DirFollow : MonoBehaviour
{
	private Vector3 beforeV3;
	private Vector3 d;


	public Vector3 before;
	private bool isFirstFrame;
	void OnEnable()
	{
		beforeV3 = transform.position;
		isFirstFrame = true;
	}

	void LateUpdate()
	{
		beforeV3 = transform.position;
	}

	private void Update()
	{
		if (isFirstFrame)
		{
			isFirstFrame = false;
			return;
		}
		transform.localScale = before;
		// No turn when unmoved or when the recorded position is the origin.
		if (transform.position.Equals(beforeV3) || beforeV3.Equals(Vector3.zero))
		{
			return;
		}
		Vector3 v = Vector3.Normalize(transform.position - beforeV3);
		d = gameObject.transform.lossyScale.x < 0 ? Vector3.right : Vector3.left;
		Quaternion quat;
		quat = new Quaternion();
        quat.SetFromToRotation(d, v);
		transform.eulerAngles = quat.eulerAngles;
	}
}
