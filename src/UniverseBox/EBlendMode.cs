/*
 * How a ComposeLayer blends its base texture into the sky.
 */
namespace UniverseBox
{
	public enum EBlendMode
	{
	}
}
