/// <summary>
/// Speaker playback origins, adding Normalized at 2 before End at 3.
/// </summary>
public enum ESpeakerPlaybackOrigin
{
	Begin,
	Current,
	Normalized,
	End
}
