/*
 * Plays a named Spine animation on this object's SkeletonAnimation, shows the object and hides it
 * again when an animation completes.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Collections;  
using Spine.Unity;
using Spine.Unity.Modules;
public class PlaySpineAnim : MonoBehaviour {
	private SkeletonAnimation awaken;
	void Awake () {
		 awaken = gameObject.GetComponent<SkeletonAnimation>();
	}

	public void PlayerSpineAnimation(string animation,float time)
	{
		awaken.AnimationName = animation;
		gameObject.SetActive(true);
		StartCoroutine(SetAwaken(awaken,false));
	}

	IEnumerator SetAwaken(SkeletonAnimation spine,bool active)
	{
		// The hide runs on Complete, not when this coroutine ends.
		spine.AnimationState.Complete += delegate
		{
			gameObject.SetActive(active);
		};
		yield return 0;
	}

}
