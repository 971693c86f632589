/// <summary>
/// What the control panel's storage items read from their window: the supply (1) or demand (2) state of each storage
/// slot by index (0: neither).
/// </summary>
public class ControlPanelSpeakerField
{
	public int[] supplyDemand = new int[5];
}
