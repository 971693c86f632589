/// <summary>
/// The state of the creeping legion the starmap shows: the step its state machine is at (0 resting,
/// 1 exploring) and whether its exploring sound is shut.
/// </summary>
public class LegionOnCreep
{
	public int stateMachine;

	public bool exploreAudioShut;
}
