/// <summary>
/// Enables the determinator whenever event 2102 fires; OnUnregEvent removes the handler that
/// OnRegEvent added.
/// </summary>
public class ADV_PlanningDysonShell : AdvisorWaitDeterminator
{
	public override void OnRegEvent()
	{
		EventBus.SubscribeFixed(2102u, OnPlanDysonShell);
	}

	public override void OnUnregEvent()
	{
		EventBus.Unsubscribe(2102u, OnPlanDysonShell);
	}

	public void OnPlanDysonShell()
	{
		base.enabled = true;
	}
}
