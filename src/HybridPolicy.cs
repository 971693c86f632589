/// <summary>
/// The hybrid policies: None, which is zero and the default, or eCoreBandX3D.
/// </summary>
public enum HybridPolicy
{
	None,
	eCoreBandX3D
}
