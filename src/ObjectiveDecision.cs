public class ObjectiveDecision
{
	// The name of the objectives decided on.
	public string name;
}
