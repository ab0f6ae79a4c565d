using UnityEngine;

/// <summary>
/// One point of a Line2DRenderer ribbon.
/// </summary>
public class Line2DPoint
{
	public Vector3 pos;
	public float width;
	public Color color = Color.white;
}
