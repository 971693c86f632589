/// <summary>
/// Declares an advisor determinator with a three-value panel enum, a chosen panel field and five
/// integer fields.
/// </summary>
public class ADV_UIPanelViewState : AdvisorDeterminator
{
	public enum ETargetPanel
	{
		TurretWindow,
		GuideBook,
		DysonBrush
	}

	public int interval;

	public ETargetPanel panel;

	public int acc_total;

	public int acc_openOnce;

	public int acc1;

	public int acc2;
}
