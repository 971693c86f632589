/// <summary>
/// The growth pattern of a dark fog hive in space; its builders are what the connectors' ticks read.
/// </summary>
public class GrowthPattern_DFSpace
{
	public struct Builder
	{
	}
}
