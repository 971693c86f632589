/// <summary>
/// Four movement states, with Walk as the zero default.
/// </summary>
public enum EMovementState
{
	Walk,
	Drift,
	Fly,
	Sail
}
