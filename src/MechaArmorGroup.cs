/// <summary>
/// Holds three bone armor slots and one focused armor, which Focus sets and ClearFocus resets to
/// null.
/// </summary>
public class MechaArmorGroup
{
	public BoneArmorModel[] armors = new BoneArmorModel[MechaArmorGroup.kArmorCount];
	public BoneArmorModel focusedArmor;

	public const int kArmorCount = 3;

	public void Focus(BoneArmorModel armor)
	{
		this.focusedArmor = armor;
	}

	public void ClearFocus()
	{
		this.focusedArmor = null;
	}
}
