/*
 * Whether an action may be done where the player stands: allowed, or beyond its reach radius.
 */
public enum ActionStatus
{
	允许,
	超出采用半径
}
