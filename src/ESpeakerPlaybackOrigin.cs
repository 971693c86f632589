public enum ESpeakerPlaybackOrigin
{
	Begin,
	Current
}
