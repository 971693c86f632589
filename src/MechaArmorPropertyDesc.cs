using System.Runtime.CompilerServices;

public class MechaArmorPropertyDesc
{
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Reset()
	{
		throw null;
	}

	public ItemBundle costItems;
	public double durability;
	public double weight;
	public double consumption;
}
