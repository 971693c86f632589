public class PowerSystem
{
	public const int kInitCapacity = 8;

	// Generators by id; slot 0 is never used and a slot whose id is 0 is free.
	public PowerGeneratorComponent[] genPool;

	// The first generator slot never used; the pools are walked below it.
	public int genCursor = 1;

	// Consumers by id; slot 0 is never used.
	public PowerConsumerComponent[] consumerPool = new PowerConsumerComponent[PowerSystem.kInitCapacity];

	public PowerSystem()
	{
		this.genPool = new PowerGeneratorComponent[PowerSystem.kInitCapacity];
		for (int i = 0; i < this.genPool.Length; i++)
		{
			this.genPool[i] = new PowerGeneratorComponent();
		}
	}
}
