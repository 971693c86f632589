/*
 * Keeps one static Transform, cameraPivot, that its users share.
 */
using UnityEngine;

public static class BlueprintTweenManager
{
	public static Transform cameraPivot;
}
