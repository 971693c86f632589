using UnityEngine;

/// <summary>
/// The universe around the player; currentPlayerCount is the number of players in it.
/// </summary>
public class UniverseSimulator : MonoBehaviour
{
	public static int currentPlayerCount;

	// The time one logic tick stands for, in seconds.
	public float fastLogicFrameTime = 1f / 60f;
}
