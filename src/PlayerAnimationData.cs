using UnityEngine;

/// <summary>
/// The parameters the mecha's animation is played with this frame, as the animator sets them from the
/// player's movement: the blend of the run (0 standing, 1 at the walk speed), the count of the foot falls
/// (a new fall each half stride), the stride's phase, the feet's places and the actor's own offset.
/// </summary>
public struct PlayerAnimationData
{
	public float runBlend;

	public int footFallTriggered;

	public float stridePhase;

	public Vector3 position;

	public Vector3 leftFootPosition;

	public Vector3 rightFootPosition;
}
