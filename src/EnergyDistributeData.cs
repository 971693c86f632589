// The energy the power systems gave out in a frame.
public class EnergyDistributeData
{
	public EnergyDistributeData.Amounts optimalGenerate;

	// The energy by what it went to.
	public struct Amounts
	{
		public double information;
	}
}
