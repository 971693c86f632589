// The cursor looks the UI shows.
public enum UICursor
{
	Normal,
	Hand
}
