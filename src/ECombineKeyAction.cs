/// <summary>
/// Four key-action patterns, with OnceClick as the zero default.
/// </summary>
public enum ECombineKeyAction
{
	OnceClick,
	DoubleClick,
	LongPress,
	Drag
}
