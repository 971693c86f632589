// A ground fleet of a dark fog relay's base: asked to call its ship this frame.
public class DFGFleet
{
	public bool callShipThisFrame;
}
