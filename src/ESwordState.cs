// The attack stages of a swarm's sword.
public enum ESwordState
{
	None,
	Atk1,
	Atk2,
	Atk3
}
