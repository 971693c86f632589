// The speaker settings of a building's window: the monitor window shows it for a monitor that has a speaker.
public class UISpeakerPanel : ManualBehaviour
{
}
