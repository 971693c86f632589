/// <summary>
/// A single member, None, holding the default value 0.
/// </summary>
public enum EMechaEditNodeClass
{
	None
}
