/// <summary>
/// Enables the determinator when event 3500 fires. OnRegEvent subscribes OnRandomTip, OnUnregEvent
/// removes it, and the tip id passed in is ignored.
/// </summary>
public class ADV_BuildMenuNeedUnlock : AdvisorDeterminator
{
	public override void OnRegEvent()
	{
		EventBus.SubscribeFixed(3500u, OnRandomTip);
	}

	public override void OnUnregEvent()
	{
		EventBus.Unsubscribe(3500u, OnRandomTip);
	}

	public void OnRandomTip(int tipId)
	{
		base.enabled = true;
	}
}
