/// <summary>
/// Production kinds as powers of two without [Flags], with None at 0.
/// </summary>
public enum EProductionType
{
	None,
	Assembler,
	Lab = 2,
	Miner = 4,
	Fractionator = 8,
	Ejector = 16,
	Silo = 32,
	PowerGenerator = 64,
	OrbitCollector = 128,
	Spraycoater = 256
}
