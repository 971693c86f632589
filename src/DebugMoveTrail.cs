/*
 * A MonoBehaviour holding inspector settings for a timed, two-coloured movement trail.
 */
using UnityEngine;

public class DebugMoveTrail : MonoBehaviour
{
	public float time;
	public Color oddColor;
	public Color evenColor;
	public float breakDistance;
}
