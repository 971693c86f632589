/// <summary>
/// Enables the determinator on each event 3404, whatever tip id arrives. OnRegEvent subscribes the
/// handler and OnUnregEvent detaches it.
/// </summary>
public class ADV_ItemShortage : AdvisorWaitDeterminator
{
	public override void OnRegEvent()
	{
		EventBus.SubscribeFixed(3404u, OnWarningTip);
	}

	public override void OnUnregEvent()
	{
		EventBus.Unsubscribe(3404u, OnWarningTip);
	}

	public void OnWarningTip(int tipId)
	{
		base.enabled = true;
	}
}
