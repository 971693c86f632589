namespace Assets.Scripts.UI
{
	// Where a tip is put beside its anchor.
	public enum TipPivot
	{
		Center,
		CenterLeft,
		CenterRight,
		Top,
		Bottom
	}
}
