/*
 * Pushes color onto the SkeletonGraphic of the first active child, writing only on change. If that
 * child lacks one, the search repeats next frame.
 */
using UnityEngine;
using Spine.Unity;
using UnityEngine.UI;

public class SpanHelp : MonoBehaviour {

	[HideInInspector]
	public SkeletonGraphic span;

	public Color color = Color.white;

	void Update () 
	{
		if (span == null)
		{
			for (int i = 0; i < transform.childCount; i++)
			{
				Transform child = transform.GetChild(i);
				if (child.gameObject.activeSelf)
				{
					span = child.gameObject.GetComponent<SkeletonGraphic>();
					break;
				}
			}
		}

		if (span == null || span.Skeleton == null)
		{
			return;
		}

		if (!span.color.Equals(color))
		{
			span.color = color;
		}
	}
}
