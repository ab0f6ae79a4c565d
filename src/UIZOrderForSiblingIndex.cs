/*
 * Keeps registered UI children layered by the world depth of the targets they follow.
 * AddFollowTarget accepts a child only if it has a UUIFollowTarget with a target set. Each frame,
 * Update sorts the list so that a larger target z comes first. It then assigns sibling indices 0,
 * 1, 2 and so on in that order, so entries with a larger z are drawn earlier.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 排序处理
/// </summary>
public class UIZOrderForSiblingIndex : MonoBehaviour
{
	private class ZOrderTargetNode
	{
		public Transform siblingNode;
		public Transform targetNode;
		public int siblingIndex;
	}

	/// <summary>
	/// Order of this list is the order from the last sort, and siblingIndex mirrors each entry's
	/// position in it.
	/// </summary>
	private List<ZOrderTargetNode> childList = new List<ZOrderTargetNode>();

	void Start()
	{

	}
	/// <summary>
	/// 添加跟随目标
	/// </summary>
	/// <param name="child"></param>
	public void AddFollowTarget(Transform child)
	{
		if (child)
		{
			var uu = child.GetComponent<UUIFollowTarget>();
			ZOrderTargetNode node = new ZOrderTargetNode();
			node.siblingNode = child;
			node.siblingIndex = 0;

			if (uu && uu.target)
			{
				node.targetNode = uu.target;
				childList.Add(node);
			}
		}
	}

	/// <summary>
	/// 移除跟随目标
	/// </summary>
	/// <param name="child"></param>
	public void RemoveFollowTarget(Transform child)
	{
		if (child)
		{
			for (int i = 0; i < childList.Count; ++i)
			{
				if (childList[i] != null && childList[i].siblingNode == child)
				{
					childList.RemoveAt(i);
					break;
				}
			}
		}
	}

	void Update()
	{
		childList.Sort(delegate(ZOrderTargetNode a, ZOrderTargetNode b)
		{
			// If both targets exist and their z values are equal, the comparer returns 0 and the
			// order between them is not fixed.
			if (a.targetNode && b.targetNode)
			{
				if (a.targetNode.position.z > b.targetNode.position.z)
				{
					return -1;
				}
				else if (a.targetNode.position.z < b.targetNode.position.z)
				{
					return 1;
				}
			}
			else
			{
				// If either target has been destroyed, the comparer falls back to the index from
				// the previous frame, which roughly keeps those entries where they were.
				if(a.siblingIndex>b.siblingIndex)
				{
					return 1;
				}
				else if(a.siblingIndex<b.siblingIndex)
				{
					return -1;
				}
			}


			return 0;
		});
		for (int i = 0; i < childList.Count; ++i)
		{
			childList[i].siblingNode.SetSiblingIndex(i);
			// The stored index is what the fallback comparison reads on the next frame.
			childList[i].siblingIndex = i;
		}
	}
}
