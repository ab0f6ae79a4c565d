// Stands in for part of the scene-manager package (SMSceneManager): the base class of its transitions.
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Base of the scene transitions that SMSceneManager.LoadScreen spawns with a screenId. It plays its
/// in-phase (Process until it returns false), loads screenId (async when loadAsync), holds while
/// waitLoad is up, plays its out-phase and removes itself. The hooks fire the static events with the
/// screen id; isLoading is up from start to end.
/// </summary>
public class SMTransition : MonoBehaviour
{
	protected enum STATE { IN, OUT }

	public static bool isLoading;
	public static bool waitLoad;
	public static event Action<string> actionSceneLoading;
	public static event Action<string> actionSceneLoaded;
	public static event Action<string> actionSceneProcessed;

	public string screenId;
	public bool loadAsync;
	protected STATE state = STATE.IN;

	void Start()
	{
		isLoading = true;
		// Kept alive while the screen it loads replaces the current scene.
		DontDestroyOnLoad(gameObject);
		StartCoroutine(Run());
	}

	IEnumerator Run()
	{
		yield return DoTransition();
		isLoading = false;
		Destroy(gameObject);
	}

	protected virtual IEnumerator DoTransition()
	{
		state = STATE.IN;
		yield return Phase();
		OnSceneLoading();
		if (loadAsync)
		{
			yield return SceneManager.LoadSceneAsync(screenId);
		}
		else
		{
			SceneManager.LoadScene(screenId);
			yield return null;
		}
		OnSceneLoaded();
		while (waitLoad)
			yield return null;
		OnSceneProcessed();
		state = STATE.OUT;
		yield return Phase();
	}

	IEnumerator Phase()
	{
		float elapsed = 0;
		while (Process(elapsed))
		{
			yield return null;
			elapsed += Time.unscaledDeltaTime;
		}
	}

	/// <summary>
	/// One step of the current phase at elapsed seconds; false when the phase is over.
	/// </summary>
	protected virtual bool Process(float elapsedTime)
	{
		return false;
	}

	protected void OnSceneLoading()
	{
		if (actionSceneLoading != null)
			actionSceneLoading(screenId);
	}

	protected void OnSceneLoaded()
	{
		if (actionSceneLoaded != null)
			actionSceneLoaded(screenId);
	}

	protected void OnSceneProcessed()
	{
		if (actionSceneProcessed != null)
			actionSceneProcessed(screenId);
	}
}
