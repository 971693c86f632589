/// <summary>
/// Four supply and demand display options, with None as the zero default.
/// </summary>
public enum EDisplaySupplyDemand
{
	None,
	OnlyStartSide,
	WholeLineStreamingBothSide,
	endPointStreamingBothSide
}
