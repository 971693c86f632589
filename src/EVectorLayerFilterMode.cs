// The filters that the planet detail's display combo applies to a planet's surface, in the combo's
// item order; NONE shows the surface as it is.
public enum EVectorLayerFilterMode
{
	NONE
}
