/// <summary>
/// A warning id with one int parameter and its text, and no behaviour.
/// </summary>
public class CriticalWarningData
{
	public ECriticalWarning warningId;

	public int warningParam;

	public string warningText;
}
