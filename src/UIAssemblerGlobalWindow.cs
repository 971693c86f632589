/// <summary>
/// The assemblers' global window: the field generator window shows its energy factor, the multiple of the whole
/// shield that the battle generators give.
/// </summary>
public class UIAssemblerGlobalWindow : ManualBehaviour
{
	public static int EnergyFactor;
}
