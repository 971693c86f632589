/// <summary>
/// The lock state of a bone, as MechaBoneData.lockState holds it.
/// </summary>
public enum MechaBoneState
{
	None,
	Locked
}
