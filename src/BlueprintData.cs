public class BlueprintData
{
	public string shortName = "";

	public string desc = "";

	public int[] icons = new int[5];

	// When it was made, in DateTime ticks.
	public long timestamp;

	// The buildings the blueprint places.
	public BlueprintBuilding[] buildings = new BlueprintBuilding[0];
}
