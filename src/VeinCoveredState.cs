// What the covered-vein goal found: for each vein product it names, whether a miner covers one, and the
// veins covered.
public class VeinCoveredState
{
	public bool[] currentCoveredConditions;

	public int currentCells;
}
