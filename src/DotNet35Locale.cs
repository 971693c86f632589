/// <summary>
/// An empty sealed class with no members, so it holds no state and cannot be inherited.
/// </summary>
public sealed class DotNet35Locale
{
}
