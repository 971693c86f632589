/// <summary>
/// The mecha's construction module, as the marker window tells it of the marker the player changed.
/// </summary>
public class ConstructionModuleComponent
{
	// The planet of the marker the player last changed (0: none).
	public int hoverMarkerAstroId;

	public void OnHoverMarkerChanged(int astroId)
	{
		this.hoverMarkerAstroId = astroId;
	}
}
