// The state of a gamma (ray receiver) production that a goal group watches.
public class GammaData
{
	public int warmupCount;

	public EGammaProductionState productionState;
}
