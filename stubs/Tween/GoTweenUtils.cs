// Stands in for the tween library's (GoKit) GoTweenUtils: easing and interpolation.
using System;
using UnityEngine;

public static class GoTweenUtils
{
	/// <summary>An ease as (time, start, change, duration) to value.</summary>
	public static Func<float, float, float, float, float> easeFunctionForType(GoEaseType easeType)
	{
		return (t, b, c, d) => c * ((t = t / d - 1f) * t * t * t * t + 1f) + b;
	}

	public static Vector3 unclampedVector3Lerp(Vector3 from, Vector3 diff, float value)
	{
		return from + diff * value;
	}
}
