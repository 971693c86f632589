/*
 * Values set per prefab for an ejector: two heights, two frame counts and a bullet proto id.
 */
using UnityEngine;

public class EjectorDesc : MonoBehaviour
{
	public float pivotY;

	public float muzzleY;

	public int chargeFrame;

	public int coldFrame;

	public int bulletProtoId;
}
