public class UIMechaComponentPanel : ManualBehaviour
{
	// 0: the components come from a loaded appearance.
	public int mode;

	public bool use_head_group;

	public bool use_body_group;

	public bool use_wing_groups;

	public bool use_tail_group;

	public MechaAppearance appearance;

	public void DataFromApr(ref MechaAppearance apr)
	{
		this.appearance = apr;
	}
}
