public static class ResourceMultiplierExtension
{
	// A resource multiplier as the menus show it: none left (0) is infinite.
	public static string ToStringResMult(this float multiplier)
	{
		if (multiplier <= 0f)
		{
			return "∞";
		}
		return multiplier.ToString("0.##");
	}

	public static string ToStringResMult(this int multiplier)
	{
		if (multiplier <= 0)
		{
			return "∞";
		}
		return multiplier.ToString();
	}
}
