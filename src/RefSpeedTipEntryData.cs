/*
 * One row of the reference-speed tip: the buildings of one production proto that make or use the
 * item, split into those that run normally, those that use proliferator and those out of the
 * network, each with its count and its reference speed.
 */
public struct RefSpeedTipEntryData
{
	public int productionProtoId;

	public int normalCount;

	public float normalSpeed;

	public int useIncCount;

	public float useIncSpeed;

	public int outNetworkCount;

	public float outNetworkSpeed;
}
