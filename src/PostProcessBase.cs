/*
 * Shared contract that lets the manager stop or tear down any camera effect.
 */
using UnityEngine;

public abstract class PostProcessBase : MonoBehaviour
{
	public abstract void Close();

	public abstract void OnDisable();

	public abstract void Free();
}
