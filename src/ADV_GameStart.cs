/// <summary>
/// Enables the determinator once event 3100 fires, subscribing in OnRegEvent and unsubscribing the
/// same handler in OnUnregEvent.
/// </summary>
public class ADV_GameStart : AdvisorDeterminator
{
	public override void OnRegEvent()
	{
		EventBus.SubscribeFixed(3100u, OnGameStart);
	}

	public override void OnUnregEvent()
	{
		EventBus.Unsubscribe(3100u, OnGameStart);
	}

	public void OnGameStart()
	{
		base.enabled = true;
	}
}
