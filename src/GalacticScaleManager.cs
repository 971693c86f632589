/// <summary>
/// Holds one static, publicly settable VectorLF3 value and nothing else.
/// </summary>
public static class GalacticScaleManager
{
	public static VectorLF3 getStarPos3 { get; set; }
}
