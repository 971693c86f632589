/*
 * Gives Unity's frame delta time, in seconds, as a float.
 */
using UnityEngine;

public static class Timer
{
	public static float deltaTimeF
	{
		get
		{
			return Time.deltaTime;
		}
	}
}
