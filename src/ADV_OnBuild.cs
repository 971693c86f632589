/// <summary>
/// Listens for event 2105 and enables the determinator only when the reported item id equals
/// tarItemId. The planet and entity ids are ignored, and OnUnregEvent detaches the handler.
/// </summary>
public class ADV_OnBuild : AdvisorWaitDeterminator
{
	public int tarItemId;

	public override void OnRegEvent()
	{
		EventBus.SubscribeFixed(2105u, OnBuild);
	}

	public override void OnUnregEvent()
	{
		EventBus.Unsubscribe(2105u, OnBuild);
	}

	public void OnBuild(int planetId, int itemId, int entityId)
	{
		if (itemId == tarItemId)
		{
			base.enabled = true;
		}
	}
}
