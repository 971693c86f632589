// A dragger of the data controller: the bone it drags and its mirror.
public class DraggerData
{
	public class Mirror
	{
		public bool isEnabled;
	}

	public MechaBoneData mechaBone;
	public DraggerData.Mirror mirror = new DraggerData.Mirror();

	public static DraggerData Instance(DraggerData src)
	{
		return new DraggerData { mechaBone = src.mechaBone };
	}
}
