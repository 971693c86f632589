/*
 * How a ComposeLayer's brush applies its colour to the painted canvas.
 */
namespace UniverseBox
{
	public enum EPaintMode
	{
	}
}
