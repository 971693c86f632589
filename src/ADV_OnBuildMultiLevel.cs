/// <summary>
/// Listens for event 2105 and enables the determinator when the built item id appears in
/// targetItems. A null or empty array never enables it, and the scan stops at the first match: with
/// targetItems {5, 7}, item 7 sets enabled after two checks.
/// </summary>
public class ADV_OnBuildMultiLevel : AdvisorWaitDeterminator
{
	public int[] targetItems;

	public override void OnRegEvent()
	{
		EventBus.SubscribeFixed(2105u, OnMultiLevelBuild);
	}

	public override void OnUnregEvent()
	{
		EventBus.Unsubscribe(2105u, OnMultiLevelBuild);
	}

	public void OnMultiLevelBuild(int planetId, int itemId, int entityId)
	{
		if (targetItems == null)
		{
			return;
		}
		for (int i = 0; i < targetItems.Length; i++)
		{
			if (itemId == targetItems[i])
			{
				base.enabled = true;
				break;
			}
		}
	}
}
