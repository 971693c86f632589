using System;
using System.Runtime.CompilerServices;

[Serializable]
public struct SkillTarget
{
	public ETargetType type;

	public int id;

	public int astroId;

	public static SkillTarget none
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return new SkillTarget
			{
				type = ETargetType.None
			};
		}
	}
}
