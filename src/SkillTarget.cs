using System;
using System.Runtime.CompilerServices;

[Serializable]
public struct SkillTarget
{
	public ETargetType type;

	public int id;

	public int astroId;

	// The skill system's count of skills that hold this target goes up by one.
	public void AddRefToTargetPool(SkillSystem skillSystem)
	{
		(ETargetType, int, int) key = (this.type, this.id, this.astroId);
		skillSystem.targetRefs.TryGetValue(key, out int count);
		skillSystem.targetRefs[key] = count + 1;
	}

	public bool IsRefInTargetPool(SkillSystem skillSystem)
	{
		return skillSystem.targetRefs.ContainsKey((this.type, this.id, this.astroId));
	}

	// The count goes down by one (the entry goes at 0); the target the skill keeps is none.
	public SkillTarget RemoveRefFromTargetPool(SkillSystem skillSystem)
	{
		(ETargetType, int, int) key = (this.type, this.id, this.astroId);
		if (skillSystem.targetRefs.TryGetValue(key, out int count))
		{
			if (count > 1)
			{
				skillSystem.targetRefs[key] = count - 1;
			}
			else
			{
				skillSystem.targetRefs.Remove(key);
			}
		}
		return SkillTarget.none;
	}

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
