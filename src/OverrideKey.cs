/// <summary>
/// Pairs an id with a CombineKey.
/// </summary>
public class OverrideKey
{
	public int id;

	public CombineKey combineKey;
}
