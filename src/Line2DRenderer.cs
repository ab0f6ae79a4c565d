using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Builds a flat ribbon along world-space points into this object's MeshFilter each frame, each
/// point with its own width and color. The texture's u runs 0..BeginU up to point BeginIndex,
/// BeginU..EndU up to EndIndex, and EndU..1 to the last point. From StartRotateIndex on, the
/// ribbon turns about the line, reaching TotalAngle degrees at the last point.
/// </summary>
public class Line2DRenderer : MonoBehaviour
{
	public List<Line2DPoint> points = new List<Line2DPoint>();
	public float BeginU;
	public float EndU = 1f;
	public int BeginIndex;
	public int EndIndex;
	public int StartRotateIndex;
	public float TotalAngle;
	Mesh mesh;

	void LateUpdate()
	{
		if (mesh == null)
		{
			mesh = new Mesh();
			GetComponent<MeshFilter>().mesh = mesh;
		}
		mesh.Clear();
		int n = points.Count;
		if (n < 2)
		{
			return;
		}
		int last = n - 1;
		Vector3[] vertices = new Vector3[n * 2];
		Color[] colors = new Color[n * 2];
		Vector2[] uv = new Vector2[n * 2];
		int[] triangles = new int[last * 6];
		for (int i = 0; i < n; ++i)
		{
			Line2DPoint p = points[i];
			Vector3 dir = (points[Mathf.Min(i + 1, last)].pos - points[Mathf.Max(i - 1, 0)].pos).normalized;
			Vector3 side = new Vector3(-dir.y, dir.x, 0).normalized * p.width * 0.5f;
			if (i > StartRotateIndex)
			{
				side = Quaternion.AngleAxis(TotalAngle * (i - StartRotateIndex) / (last - StartRotateIndex), dir) * side;
			}
			vertices[2 * i] = transform.InverseTransformPoint(p.pos - side);
			vertices[2 * i + 1] = transform.InverseTransformPoint(p.pos + side);
			colors[2 * i] = colors[2 * i + 1] = p.color;
			float u = GetU(i, last);
			uv[2 * i] = new Vector2(u, 0);
			uv[2 * i + 1] = new Vector2(u, 1);
			if (i < last)
			{
				int t = i * 6, v = i * 2;
				triangles[t] = v; triangles[t + 1] = v + 1; triangles[t + 2] = v + 2;
				triangles[t + 3] = v + 1; triangles[t + 4] = v + 3; triangles[t + 5] = v + 2;
			}
		}
		mesh.vertices = vertices;
		mesh.colors = colors;
		mesh.uv = uv;
		mesh.triangles = triangles;
		mesh.RecalculateBounds();
	}

	float GetU(int i, int last)
	{
		if (i <= BeginIndex)
		{
			return BeginIndex > 0 ? BeginU * i / BeginIndex : BeginU;
		}
		if (i <= EndIndex)
		{
			return Mathf.Lerp(BeginU, EndU, (float)(i - BeginIndex) / (EndIndex - BeginIndex));
		}
		return Mathf.Lerp(EndU, 1f, (float)(i - EndIndex) / (last - EndIndex));
	}
}
