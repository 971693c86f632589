// The adjuster of the game's simulation speed: a target multiple of the normal speed, within bounds.
public static class UPSAdjuster
{
	public static double targetSimMul = 1.0;

	// The target becomes the multiple where it lies between 0.1 and the bound (a bound of 0 or less, as a
	// decrease gives, sets no upper one); whether it did.
	public static bool TrySetTargetSimMul(double simMul, float bound)
	{
		if (simMul < 0.1 - 1E-06 || (bound > 0f && simMul > (double)bound + 1E-06))
		{
			return false;
		}
		UPSAdjuster.targetSimMul = simMul;
		if (GameMain.data != null)
		{
			GameMain.data.gameDesc.simSpeedMultiple = simMul;
		}
		return true;
	}

	public static void ResetTargetSimMul()
	{
		UPSAdjuster.TrySetTargetSimMul(1.0, 2f);
	}
}
