/// <summary>
/// Playback origins, where Begin is 0, Current is 1 and End is 2.
/// </summary>
public enum EPlaybackOrigin
{
	Begin,
	Current,
	End
}
