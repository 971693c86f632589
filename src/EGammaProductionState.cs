/// <summary>
/// Names three production states: None (0), Warmup (1) and Operating (2).
/// </summary>
public enum EGammaProductionState
{
	None,
	Warmup,
	Operating
}
