/// <summary>
/// Value struct for one miner: a veins array with veinCount and currentVeinIndex, timing and speed
/// fields, the product it holds, and constants for stack size, vein amount limits and fan shape.
/// </summary>
public struct MinerComponent
{
	public int id;

	public int entityId;

	public int pcId;

	// What the vein collector panel reads: the power share it mines with, the vein it mines and its initial and
	// present strength, the amount a second, the product, whether it collects, its team, shield and alarm.
	public double miningPower;

	public int veinId;

	public float currentStrength;

	public int initialAmount;

	public int amount;

	public ItemProto product;

	public bool isCollecting;

	public int teamId;

	public bool isCoveredByVein;

	public bool alarm;

	public EMinerType type;

	public int speed;

	public float speedDamper;

	public int time;

	public int period;

	public int insertTarget;

	public EWorkState workstate;

	public int[] veins;

	public int veinCount;

	public int currentVeinIndex;

	public int minimumVeinAmount;

	public int productId;

	public int productCount;

	public long totalVeinAmount;

	public double costFrac;

	// Where the miner samples its vein, from the entity's position.
	public UnityEngine.Vector3 sample_vein_normal_local;

	// The miner is forced to its speed-up mode.
	public bool forceAccMode;

	public const int kMaxStack = 50;

	public const int kInsufficientVeinAmount = 1000;

	public const float kFanDot = 0.73f;

	public const float kFanRadius = 7.75f;

	public const float kMaxHeightShiftAllow = 2f;

	/// <summary>
	/// The two oil multipliers are reciprocals: 0.40111667 × 2.4930403 ≈ 1.
	/// </summary>
	public const float kOilAmountInvMultiplier = 0.40111667f;

	public const float kOilAmountMultiplier = 2.4930403f;

	public const float kMK2FanLength = 7.75f;

	public const float kMK2FanWidth = 6.25f;
}
