using UnityEngine;

/// <summary>
/// The universe around the player; currentPlayerCount is the number of players in it.
/// </summary>
public class UniverseSimulator : MonoBehaviour
{
	public static int currentPlayerCount;
}
