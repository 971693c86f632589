// A fleet slot of the mecha: the fleet's proto (0 while no fleet type is chosen) and its fighter slots.
public class ModuleFleet
{
	public const int kFighterCount = 4;

	public int protoId;

	public ModuleFighter[] fighters;

	public ModuleFleet(Mecha _mecha)
	{
		this.fighters = new ModuleFighter[ModuleFleet.kFighterCount];
		for (int i = 0; i < this.fighters.Length; i++)
		{
			this.fighters[i] = new ModuleFighter(_mecha);
		}
	}
}
