using UnityEngine;

/// <summary>
/// A reference of an object of the scene to the game (the radar map's space globe carries one).
/// </summary>
public class GameReference : MonoBehaviour
{
}
