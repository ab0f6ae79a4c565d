using UnityEngine;

/// <summary>
/// Plays an animation of a map animation object (EventType.Anim).
/// </summary>
public class AnimEvent : MapEventBase
{
	[HideInInspector]
	public MapAnimation animator;
	public string animName;

	/// <summary>
	/// Without an animation object only the nil id is written, like the other events.
	/// </summary>
	public override string ToString()
	{
		if (animator == null)
			return ",animID = nil";
		return ",animID = " + animator.id + ",animName = \"" + animName + "\"";
	}
}
