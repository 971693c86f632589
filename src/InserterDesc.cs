/*
 * Grade, two timing values and stacking settings for an inserter prefab.
 */
using UnityEngine;

public class InserterDesc : MonoBehaviour
{
	public int grade;

	public float sttf;

	public float delayf;

	public bool canStack;

	public int stackSize;
}
