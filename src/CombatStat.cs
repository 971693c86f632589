using System.IO;

/// <summary>
/// The combat state of one thing that can be hit, a record of the combat stat pool.
/// </summary>
public struct CombatStat : IPoolElement
{
	public int id;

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
		this.id = 0;
	}

	public void Export(BinaryWriter w)
	{
		w.Write(this.id);
	}

	public void Import(BinaryReader r)
	{
		this.id = r.ReadInt32();
	}
}
