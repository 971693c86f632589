/// <summary>
/// A direction: None, Output or Input, numbered 0 to 2.
/// </summary>
public enum IODir
{
	None,
	Output,
	Input
}
