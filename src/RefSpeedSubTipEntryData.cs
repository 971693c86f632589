/*
 * One row of the reference-speed sub-tip: the buildings of one production proto on one planet,
 * split as in the main tip into normal, proliferated and out-of-network, with counts and speeds.
 */
public struct RefSpeedSubTipEntryData
{
	public int astroId;

	public int normalCount;

	public float normalSpeed;

	public int useIncCount;

	public float useIncSpeed;

	public int outNetworkCount;

	public float outNetworkSpeed;
}
