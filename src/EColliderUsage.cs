/// <summary>
/// Four collider uses, with Physics as the zero default.
/// </summary>
public enum EColliderUsage
{
	Physics,
	Build,
	Through,
	Belt
}
