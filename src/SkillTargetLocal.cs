using System.Runtime.CompilerServices;

public struct SkillTargetLocal
{
	public ETargetType type;

	public int id;

	// The target is only the shadow of a planet (a planet seen from afar, not loaded).
	public bool isPlanetShadow;

	public static SkillTargetLocal none
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return new SkillTargetLocal
			{
				type = ETargetType.None
			};
		}
	}
}
