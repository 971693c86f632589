public class PlatformSystem
{
	// How many material settings the mecha material library holds at most.
	public static int mechaMaterialCapacity = 100;
}
