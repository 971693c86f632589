/// <summary>
/// Holds two int values and one uint value, with no behaviour.
/// </summary>
public struct IconInfo
{
	public int length;
	public uint icon;
	public int pixelLength;
}
