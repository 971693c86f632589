/// <summary>
/// A galaxy's seed key, caps value and name, held as three plain fields.
/// </summary>
public class GalaxyAbstract
{
	public long seedKey;

	public long caps;

	public string name;
}
