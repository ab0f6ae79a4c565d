/*
 * Switches scene with no visual effect, loading the target one frame after the transition starts.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

[AddComponentMenu("Scripts/SceneManager/Plain Transition")]
public class SMPlainTransition : SMTransition {

	protected override IEnumerator DoTransition()
	{
		yield return 0;
		OnSceneLoading();
		SceneManager.LoadScene(screenId);
		OnSceneLoaded();
		OnSceneProcessed();
	}
	
	/// <summary>
	/// Returning false reports that no timed phase is left.
	/// </summary>
	protected override bool Process(float elapsedTime){
		return false;
	}

}
