// A command of the editor's panels that the forger applies.
public class MechaCommand
{
	public MechaCommandSender sender;
	public MechaCommandType type;
	public LogCommand log;

	public MechaCommand(MechaCommandSender _sender, MechaCommandType _type, LogCommand _log)
	{
		this.sender = _sender;
		this.type = _type;
		this.log = _log;
	}
}
