using System.IO;
using System.Runtime.CompilerServices;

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

	public int ID
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return this.id;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		set
		{
			this.id = value;
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Reset()
	{
		this.id = 0;
		this.craftId = 0;
		this.owner = 0;
		this.hatred.Reset();
		this.target = SkillTarget.none;
		this.targetPos = new VectorLF3(0.0, 0.0, 0.0);
		this.dispatch = false;
		this.currentAssembleUnitsCount = 0;
		this.currentChargingUnitsCount = 0;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Export(BinaryWriter w)
	{
		w.Write(this.id);
		w.Write(this.craftId);
		w.Write(this.owner);
		this.hatred.Export(w);
		w.Write((int)this.target.type);
		w.Write(this.target.id);
		w.Write(this.target.astroId);
		w.Write(this.targetPos.x);
		w.Write(this.targetPos.y);
		w.Write(this.targetPos.z);
		w.Write(this.dispatch);
		w.Write(this.currentAssembleUnitsCount);
		w.Write(this.currentChargingUnitsCount);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Import(BinaryReader r)
	{
		this.id = r.ReadInt32();
		this.craftId = r.ReadInt32();
		this.owner = r.ReadInt32();
		this.hatred.Import(r);
		this.target.type = (ETargetType)r.ReadInt32();
		this.target.id = r.ReadInt32();
		this.target.astroId = r.ReadInt32();
		this.targetPos.x = r.ReadDouble();
		this.targetPos.y = r.ReadDouble();
		this.targetPos.z = r.ReadDouble();
		this.dispatch = r.ReadBoolean();
		this.currentAssembleUnitsCount = r.ReadInt16();
		this.currentChargingUnitsCount = r.ReadInt16();
	}
}
