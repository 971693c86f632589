/*
 * Which of a ComposeLayer's canvas textures its brush paints.
 */
namespace UniverseBox
{
	public enum EPaintTarget
	{
	}
}
