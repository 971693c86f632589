/// <summary>
/// Critical warning kinds, where Null is 0 and Fuel is 1.
/// </summary>
public enum ECriticalWarning
{
	Null,
	Fuel
}
