/// <summary>
/// Collider shapes starting at 1, so the default 0 has no name.
/// </summary>
public enum EColliderShape
{
	Sphere = 1,
	Capsule,
	Box
}
