/*
 * What the planting action holds in hand: nothing, or a vein.
 */
public enum EGeoType
{
	None,
	Vein
}
