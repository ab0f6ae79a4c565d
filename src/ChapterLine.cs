using UnityEngine;

/// <summary>
/// The line joining two levels of a chapter view.
/// </summary>
public class ChapterLine : MonoBehaviour
{
	public ChapterLevel levelA;
	public ChapterLevel levelB;
}
