/*
 * Component with an empty Start, adding no behaviour of its own.
 */
using UnityEngine;

public class DontFade : MonoBehaviour
{
	void Start()
	{
	}
}
