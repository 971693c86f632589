/// <summary>
/// Sixteen longs, 128 bytes in all: value comes first, followed by fifteen fields named pad.
/// </summary>
public struct Pad128Byte
{
	public long value;

	public long pad1;

	public long pad2;

	public long pad3;

	public long pad4;

	public long pad5;

	public long pad6;

	public long pad7;

	public long pad8;

	public long pad9;

	public long padA;

	public long padB;

	public long padC;

	public long padD;

	public long padE;

	public long padF;
}
