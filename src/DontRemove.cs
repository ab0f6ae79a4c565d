/*
 * Declares a MonoBehaviour whose Start and Update are empty, adding no behaviour.
 */
using UnityEngine;

public class DontRemove : MonoBehaviour {

	void Start () {
	
	}
	
	void Update () {
	
	}
}
