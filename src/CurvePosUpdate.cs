using UnityEngine;

/// <summary>
/// Keeps an object where the curved-world map shader draws its position: the shader lifts each
/// vertex by QOffset times (view depth / Dist) squared, and this does the same to the object.
/// MapMatChange writes QOffset together with the materials' _QOffset.
/// </summary>
public class CurvePosUpdate : MonoBehaviour
{
	public Vector3 QOffset;
	public float Dist = 100f;
	// Bent position in view space.
	public Vector3 vPos;
	// Unbent world position.
	public Vector3 olpPos;
	// (depth / Dist)², the share of QOffset last applied.
	public float offsetValue;
	// World to view matrix the bend is computed in.
	public Matrix4x4 mt = Matrix4x4.identity;

	void Awake()
	{
		olpPos = transform.position;
	}

	public void SetPosition(float nFromX, float nFromY, float nFromZ)
	{
		olpPos = new Vector3(nFromX, nFromY, nFromZ);
		DoUpdate();
	}

	public void DoUpdate()
	{
		Camera cam = Camera.main;
		if (cam != null)
		{
			mt = cam.transform.worldToLocalMatrix;
		}
		vPos = mt.MultiplyPoint(olpPos);
		float zOff = vPos.z / Dist;
		offsetValue = zOff * zOff;
		vPos += QOffset * offsetValue;
		transform.position = mt.inverse.MultiplyPoint(vPos);
	}

	void LateUpdate()
	{
		DoUpdate();
	}
}
