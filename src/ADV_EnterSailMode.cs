/// <summary>
/// Enables the determinator when event 3301 fires; the handler is attached in OnRegEvent and
/// detached in OnUnregEvent.
/// </summary>
public class ADV_EnterSailMode : AdvisorDeterminator
{
	public override void OnRegEvent()
	{
		EventBus.SubscribeFixed(3301u, OnEnterSailMode);
	}

	public override void OnUnregEvent()
	{
		EventBus.Unsubscribe(3301u, OnEnterSailMode);
	}

	public void OnEnterSailMode()
	{
		base.enabled = true;
	}
}
