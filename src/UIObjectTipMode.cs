/// <summary>
/// An object tip mode; its only member is OnBecameVisible.
/// </summary>
public enum UIObjectTipMode
{
	OnBecameVisible
}
