/// <summary>
/// Three bar kinds: None at value 0, then TimeSlice and BarSlice.
/// </summary>
public enum DeepProfilerBarType
{
	None,
	TimeSlice,
	BarSlice
}
