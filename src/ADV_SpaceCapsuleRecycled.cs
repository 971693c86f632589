/// <summary>
/// Enables the determinator on every event 1313, ignoring the id passed in. OnRegEvent subscribes
/// OnMined and OnUnregEvent detaches it.
/// </summary>
public class ADV_SpaceCapsuleRecycled : AdvisorWaitDeterminator
{
	public override void OnRegEvent()
	{
		EventBus.SubscribeFixed(1313u, OnMined);
	}

	public override void OnUnregEvent()
	{
		EventBus.Unsubscribe(1313u, OnMined);
	}

	public void OnMined(int vegeId)
	{
		base.enabled = true;
	}
}
