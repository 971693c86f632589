using UnityEngine;

// Plays the cut scenes; while one runs the player is held still.
public class CutSceneController : MonoBehaviour
{
	public static CutSceneController main;

	public static bool isRunning;
}
