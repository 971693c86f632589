public partial struct FleetComponent : IPoolElement
{
	public int id;

	public int craftId;

	public int owner;

	public HatredList hatred;

	public SkillTarget target;

	public VectorLF3 targetPos;

	public bool dispatch;

	/// <summary>
	/// These counts are shorts, so each stays within -32768 to 32767.
	/// </summary>
	public short currentAssembleUnitsCount;

	public short currentChargingUnitsCount;

	/// <summary>
	/// Equals 1/60, written as a double literal.
	/// </summary>
	public const double kDeltaTime = 0.016666666666666666;

	public const double kEnterStarDistance = 3.24e+12;

	public const float kOrbitRange = 400f;
}
