using System.Runtime.CompilerServices;

public struct SkillTargetLocal
{
	public ETargetType type;

	public int id;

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
