using UnityEngine;

// A sphere that draws the player in: while the player is inside it, its pull g is the player's gravity.
public class SphereAbsorber : MonoBehaviour
{
	public VectorLF3 g;
}
