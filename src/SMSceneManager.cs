/*
 * Singleton that starts scene changes by instantiating a transition prefab from Resources and
 * giving its SMTransition the target screen id.
 */
using UnityEngine;
using System;

public class SMSceneManager : MonoSingleton<SMSceneManager>
{
	private string defaultTransitionPrefab = "Prefabs/Misc/SMTransitions/SMProgressBar";
	
	public static SMSceneManager LuaInstance
	{
		get
		{
			return Instance;
		}
	}
	
	public string TransitionPrefab
	{
		get { return defaultTransitionPrefab; }
		// Null or empty values are ignored, so the current default stays.
		set {
			if (String.IsNullOrEmpty(value))
				return;
			defaultTransitionPrefab = value;
		}
	}

	/// <summary>
	/// Refuses while a transition is loading, and stores waitLoad in a static field before using
	/// the default prefab.
	/// </summary>
	public bool LoadScreen(string screenId,bool waitLoad = false)
	{
		if (SMTransition.isLoading)
			return false;
		SMTransition.waitLoad = waitLoad;
		return LoadScreen(screenId, defaultTransitionPrefab);
	}
	
	public bool LoadScreen(string screenId, string transitionPrefab)
	{
		if(String.IsNullOrEmpty(transitionPrefab))
			transitionPrefab = defaultTransitionPrefab;
		
		// A missing prefab, or one without an SMTransition component, throws ArgumentException
		// instead of returning false.
		GameObject transitionRoot = Resources.Load(transitionPrefab) as GameObject;
		if(transitionRoot == null)
			throw new ArgumentException("no transition prefab found at path " + transitionPrefab);
		
		var transitionObj = Instantiate(transitionRoot) as GameObject;
		
		SMTransition transition = transitionObj.GetComponent<SMTransition>();
		if(transition == null)
			throw new ArgumentException("no transition found at prefab " + transitionPrefab);

		transition.screenId = screenId;
		return true;
	}
}
