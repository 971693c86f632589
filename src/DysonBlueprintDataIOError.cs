/// <summary>
/// Result codes for Dyson blueprint data I/O, with OK at 0 and failures after it.
/// </summary>
public enum DysonBlueprintDataIOError
{
	OK,
	FileIOError,
	HeaderDataError,
	HeaderTooLong,
	MD5CannotMatch,
	DataCorruption,
	StressExceed,
	TypeMismatchSphere,
	TypeMismatchSwarm,
	TypeMismatchLayers,
	TypeMismatchSingleLayer
}
