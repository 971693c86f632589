/// <summary>
/// Result codes with OK as 0; UnknownFailure stands apart at 255, so every value fits in a byte.
/// </summary>
public enum HResult
{
	OK,
	Failure,
	NotExist,
	Corrupt,
	AccessDenied,
	Null,
	OutOfIndex,
	FakeData,
	InvalidParam,
	AlreadyExist,
	Full,
	Waiting,
	Busy,
	UnknownFailure = 255
}
