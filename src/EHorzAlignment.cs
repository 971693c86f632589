/// <summary>
/// Horizontal alignment, where Left is 0, Center is 1 and Right is 2.
/// </summary>
public enum EHorzAlignment
{
	Left,
	Center,
	Right
}
