public class PowerSystem
{
	public const int kInitCapacity = 8;

	// Generators by id; slot 0 is never used and a slot whose id is 0 is free.
	public PowerGeneratorComponent[] genPool;

	public PowerSystem()
	{
		this.genPool = new PowerGeneratorComponent[PowerSystem.kInitCapacity];
		for (int i = 0; i < this.genPool.Length; i++)
		{
			this.genPool[i] = new PowerGeneratorComponent();
		}
		this.networkServes = new PowerNetwork[16];
		for (int i = 0; i < this.networkServes.Length; i++)
		{
			this.networkServes[i] = new PowerNetwork();
		}
	}

	// The networks the detail functions count, by sign icon.
	public PowerNetwork[] networkServes;
}
