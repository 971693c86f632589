// A material the hives are drawn with, used while enabled.
public class HiveMaterialSwitch
{
	public bool enable = true;
}
