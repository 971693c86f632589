/// <summary>
/// Enables the determinator on every event 3303, whatever tech id arrives. OnRegEvent subscribes
/// OnTechNotify and OnUnregEvent removes that same handler; the class also holds an int array and a
/// bool setting.
/// </summary>
public class ADV_ConfirmTechResult : AdvisorWaitDeterminator
{
	public int[] tarTechIds;

	public bool mustOnBirthPlanet;

	public override void OnRegEvent()
	{
		EventBus.SubscribeFixed(3303u, OnTechNotify);
	}

	public override void OnUnregEvent()
	{
		EventBus.Unsubscribe(3303u, OnTechNotify);
	}

	public void OnTechNotify(int techId)
	{
		base.enabled = true;
	}
}
