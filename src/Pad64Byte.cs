/// <summary>
/// Eight longs, 64 bytes in all: value first, then seven pad fields.
/// </summary>
public struct Pad64Byte
{
	public long value;

	public long pad1;

	public long pad2;

	public long pad3;

	public long pad4;

	public long pad5;

	public long pad6;

	public long pad7;
}
