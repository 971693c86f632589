// The built-in skill targets: an astro's (planet or star, by its astro id) and the player's (-1).
public class SkillTargetTable
{
	public SkillTarget this[int astroId]
	{
		get
		{
			if (astroId < 0)
			{
				return new SkillTarget { type = ETargetType.Player, id = 1, astroId = 0 };
			}
			AstroData astro = GameMain.data.galaxy.GetAstroData(astroId);
			ETargetType type = (astro == null) ? ETargetType.Astro : ((astro.type == EAstroType.Star) ? ETargetType.Star : ETargetType.Planet);
			return new SkillTarget { type = type, id = astroId, astroId = astroId };
		}
	}
}
