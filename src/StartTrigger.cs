/*
 * Plays a Cutscene once: after Delay seconds from Start when no TriggerObject is set, or otherwise
 * as soon as TriggerObject enters this object's trigger. hasTriggered blocks a second play.
 */
using UnityEngine;
using System.Collections;
using DDirector;

public class StartTrigger : MonoBehaviour {

	public Cutscene Cutscene;
	public GameObject TriggerObject;
	public float Delay = 0f;

	private bool hasTriggered = false;
	
	void Awake()
	{
		if (Cutscene != null)
		{
			Cutscene.Optimize();
		}
	}

	// Use this for initialization
	void Start () {
		if (!hasTriggered && Cutscene != null && TriggerObject == null)
		{
			hasTriggered = true;
			StartCoroutine(PlayCutscene());
		}
	}

	IEnumerator PlayCutscene()
	{
		yield return new WaitForSeconds(Delay);
		Cutscene.Play();
	}

	void Update () {
	
	}

	void OnTriggerEnter(Collider other)
	{
		if (!hasTriggered && other.gameObject == TriggerObject)
		{
			hasTriggered = true;
			// Delay applies only to the Start path.
			Cutscene.Play();
		}
	}
}
