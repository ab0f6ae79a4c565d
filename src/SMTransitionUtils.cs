/*
 * Static helpers that turn elapsed time into eased progress and fractional sizes into pixels.
 */
using System;
using UnityEngine;

public class SMTransitionUtils
{
	public static float SmoothProgress(float startOffset, float duration, float time)
	{
		float p = Progress(startOffset, duration, time);
		return Mathf.SmoothStep(0, 1, p);
	}
	
	/// <summary>
	/// Offset 0, duration 0.5 and time 0.25 give 0.5; results stay within 0 to 1.
	/// </summary>
	public static float Progress(float startOffset, float duration, float time)
	{
		return Mathf.Clamp(time - startOffset, 0, duration) / duration;
	}
	
	public static int ToAbsoluteSize(float value, int maxSize)
	{
		// Values up to 1 are fractions of maxSize and larger ones are pixels: 0.25 of 800 is 200,
		// and 1000 clamps to 800.
		if (value <= 1)
		{
			value = maxSize * value;
		}
		return (int) Mathf.Clamp(Mathf.Floor(value), 0, maxSize);
	}
}
