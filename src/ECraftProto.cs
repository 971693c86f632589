/// <summary>
/// Byte-backed craft prototype kinds with sparse explicit values up to 99.
/// </summary>
public enum ECraftProto : byte
{
	None,
	Item = 5,
	Fleet = 7,
	CreationPart = 24,
	Vehicle = 91,
	ConstructionDrone = 99
}
