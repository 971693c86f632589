public enum EOptionDisplayMode
{
	/// <summary>
	/// Four display modes, with confined borderless full screen as the zero default.
	/// </summary>
	BorderlessFullScreenWithCursorConfined,
	BorderlessFullScreenWithCursorFreed,
	ExclusiveFullScreen,
	Windowed
}
