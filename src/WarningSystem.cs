public class WarningSystem
{
	// What raises the warnings (the swarm's action among them), and whether the warning sign must be prepared.
	public object[] activators = new object[0];

	public bool prepareSignRequired;
}
