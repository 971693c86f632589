// The items a frigate carries one way: the item and its count.
public struct DFCargo
{
	public int itemId;

	public int itemCount;
}
