// Item ids the sphere editor refers to.
public static class IDEConstHelper
{
	// The solar sail.
	public const int solarSwarmProtoId = 11901;
}
