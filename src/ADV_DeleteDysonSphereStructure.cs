/// <summary>
/// Enables the determinator whenever event 2104 fires. OnRegEvent subscribes the parameterless
/// handler, and OnUnregEvent must remove that same handler to stop the reaction.
/// </summary>
public class ADV_DeleteDysonSphereStructure : AdvisorWaitDeterminator
{
	public override void OnRegEvent()
	{
		EventBus.SubscribeFixed(2104u, OnDeleteDysonSphereStructure);
	}

	public override void OnUnregEvent()
	{
		EventBus.Unsubscribe(2104u, OnDeleteDysonSphereStructure);
	}

	public void OnDeleteDysonSphereStructure()
	{
		base.enabled = true;
	}
}
