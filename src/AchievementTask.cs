/*
 * One outstanding request of a platform achievement manager: unlock an achievement, or set its
 * progress, queued until the platform's stats are ready to take it.
 */
public class AchievementTask
{
	public EAchievementTask type;

	public int achievementId;

	public long progress;
}
