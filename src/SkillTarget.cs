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

	// The targets every skill may bind to: an astro's by its id, the player's by -1.
	public static SkillTargetTable builtin = new SkillTargetTable();

	// The target's universe position: an enemy's place, an astro's, else the main player's.
	public VectorLF3 uposValue
	{
		get
		{
			GameData data = GameMain.data;
			if (this.type == ETargetType.EnemyUnit && data.spaceSector.enemyPool[this.id].id == this.id)
			{
				return data.spaceSector.enemyPool[this.id].pos;
			}
			if (this.type == ETargetType.Astro || this.type == ETargetType.Planet || this.type == ETargetType.Star)
			{
				AstroData astro = data.galaxy.GetAstroData(this.astroId);
				return (astro != null) ? astro.uPos : VectorLF3.zero;
			}
			return data.mainPlayer.uPosition;
		}
	}

	// The target's place in the scene: its universe position seen from the game's view.
	public VectorLF3 position
	{
		get
		{
			return this.uposValue - GameMain.data.relativePos;
		}
	}
}
