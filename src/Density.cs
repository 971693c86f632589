// Densities as fractions: full is the whole.
public static class Density
{
	public const float full = 1f;
}
