/// <summary>
/// Menu identifiers; only Play is declared.
/// </summary>
public enum Menus
{
	Play
}
