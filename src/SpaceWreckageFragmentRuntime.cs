// One wreckage fragment of the space sector as the scene holds it.
public struct SpaceWreckageFragmentRuntime
{
}
