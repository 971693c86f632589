/// <summary>
/// Three achievement task kinds, with NONE as the zero default.
/// </summary>
public enum EAchievementTask
{
	NONE,
	UNLOCK,
	SET_PROGRESS
}
