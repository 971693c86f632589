/// <summary>
/// Four bytes per node: height, type, color and blockCase.
/// </summary>
public struct PlatformNode
{
	public byte height;

	public byte type;

	public byte color;

	public byte blockCase;
}
