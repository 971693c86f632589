/*
 * Declares three sunset Color fields and a float field, all of them public and so editable in the
 * Inspector. LateUpdate is Unity's per-frame message that runs after every Update call.
 */
using UnityEngine;

public class SunLightHandler : MonoBehaviour
{
	public Color sunsetColor0;

	public Color sunsetColor1;

	public Color sunsetColor2;

	public float useSunsetColor;

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public void LateUpdate()
	{
	}
}
