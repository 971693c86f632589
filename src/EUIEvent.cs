// The game UI's events that windows register for.
public enum EUIEvent
{
	onPlayerLocalAstroIdChanged
}
