using System.IO;

/// <summary>
/// The builder of one dark fog structure, a record of the hive's builder pool (the hive parts' ticks take the pool):
/// the matter and energy the structure holds, up to its maxima; the connectors move them between builders.
/// </summary>
public struct EnemyBuilderComponent : IPoolElement
{
	public int id;

	public int enemyId;

	public int protoId;

	public int matter;

	public int matterMax;

	public int energy;

	public int energyMax;

	public int ID
	{
		get
		{
			return this.id;
		}
		set
		{
			this.id = value;
		}
	}

	public void Reset()
	{
		this = default(EnemyBuilderComponent);
	}

	public void Export(BinaryWriter w)
	{
		w.Write(this.id);
		w.Write(this.enemyId);
		w.Write(this.protoId);
		w.Write(this.matter);
		w.Write(this.matterMax);
		w.Write(this.energy);
		w.Write(this.energyMax);
	}

	public void Import(BinaryReader r)
	{
		this.id = r.ReadInt32();
		this.enemyId = r.ReadInt32();
		this.protoId = r.ReadInt32();
		this.matter = r.ReadInt32();
		this.matterMax = r.ReadInt32();
		this.energy = r.ReadInt32();
		this.energyMax = r.ReadInt32();
	}
}
