/// <summary>
/// Six order kinds, with Stop as the zero default.
/// </summary>
public enum EOrderType
{
	Stop,
	Move,
	Attack,
	Build,
	Mine,
	Remove
}
