/// <summary>
/// The wind the player stands in: its strength.
/// </summary>
public struct WindCtxMemo
{
	public float windMagnitude;
}
