/// <summary>
/// Where an astro stands for the skill system: its universe position and the index of its factory
/// (-1: the local planet's factory).
/// </summary>
public struct AstroPose
{
	public VectorLF3 uPos;

	public int factoryIndex;
}
