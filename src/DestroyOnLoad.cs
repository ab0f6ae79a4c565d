/*
 * Destroys its own GameObject at once when it wakes.
 */
using UnityEngine;

public class DestroyOnLoad : MonoBehaviour
{
	private void Awake()
	{
		DestroyImmediate(gameObject);
	}
}
