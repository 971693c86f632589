/// <summary>
/// A mouse behaviour for a slot, whose only value is None.
/// </summary>
public enum SlotMouseBehaviors
{
	None
}
