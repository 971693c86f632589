/// <summary>
/// An enum whose single member, Building, takes the zero default.
/// </summary>
public enum EGizmoType
{
	Building
}
