// What a skill sound is bound to: a point (its target or a place), the listener, or the ground under it.
public enum ESkillSFXBinding
{
	Point,
	Origin,
	Ground
}
