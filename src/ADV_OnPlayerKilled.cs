/// <summary>
/// Enables the determinator each time event 3201 fires, subscribing in OnRegEvent and removing that
/// handler in OnUnregEvent.
/// </summary>
public class ADV_OnPlayerKilled : AdvisorWaitDeterminator
{
	public override void OnRegEvent()
	{
		EventBus.SubscribeFixed(3201u, OnPlayerKilled);
	}

	public override void OnUnregEvent()
	{
		EventBus.Unsubscribe(3201u, OnPlayerKilled);
	}

	public void OnPlayerKilled()
	{
		base.enabled = true;
	}
}
