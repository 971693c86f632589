using System.IO;
using System.Runtime.CompilerServices;

/// <summary>
/// The extra information a planet's digital system keeps for one object: the kind of object and its id.
/// </summary>
public class ExtraInfoComponent : IPoolElement
{
	public int id;

	public EObjectType objType;

	public int objId;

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
		this.objType = EObjectType.None;
		this.objId = 0;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Export(BinaryWriter w)
	{
		w.Write(this.id);
		w.Write((int)this.objType);
		w.Write(this.objId);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Import(BinaryReader r)
	{
		this.id = r.ReadInt32();
		this.objType = (EObjectType)r.ReadInt32();
		this.objId = r.ReadInt32();
	}
}
