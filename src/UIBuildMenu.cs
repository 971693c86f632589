// The build menu of the game UI (the building categories); TestReconstruct keeps one.
public class UIBuildMenu : ManualBehaviour
{
}
