/// <summary>
/// The kinds of target a skill looks for: enemies, the bases of non-player characters, fields.
/// </summary>
public enum SkillTargetType
{
	None,
	Enemy,
	NPC,
	Field
}
