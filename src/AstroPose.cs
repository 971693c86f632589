/// <summary>
/// Where an astro stands for the skill system: its universe position and the index of its factory
/// (-1: the local planet's factory).
/// </summary>
public struct AstroPose
{
	public VectorLF3 uPos;

	public int factoryIndex;

	// Its place and turn as the scene sees it, and its universe position in whole units.
	public UnityEngine.Vector3 pos;

	public UnityEngine.Quaternion rot;

	public VectorLF3 uPosInt;

	// Its place from the listener, and its universe position reversed.
	public UnityEngine.Vector3 relativePos;

	public VectorLF3 uPosReverse;

	// Its turn in the universe.
	public UnityEngine.Quaternion uRot;
}
