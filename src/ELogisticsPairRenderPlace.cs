/// <summary>
/// Render places for logistics pairs, with None as the zero default.
/// </summary>
public enum ELogisticsPairRenderPlace
{
	None,
	Universe,
	Starmap
}
