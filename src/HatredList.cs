using System;
using System.IO;
using System.Runtime.CompilerServices;

[Serializable]
public struct HatredTarget
{
	public int target;

	public int value;

	public EObjectType objectType
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			throw null;
		}
	}

	public ETargetType targetType
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			throw null;
		}
	}

	public int objectId
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			throw null;
		}
	}

	public bool isSpace
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			throw null;
		}
	}

	public bool isLocal
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			throw null;
		}
	}

	public bool notNull
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			throw null;
		}
	}

	public bool isNull
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			throw null;
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void SetNull()
	{
		throw null;
	}

	public SkillTargetLocal skillTargetLocal
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			throw null;
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public SkillTarget GetSkillTarget(int localPlanetId)
	{
		throw null;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public override string ToString()
	{
		throw null;
	}
}

[Serializable]
public struct EnemyHatredTarget
{
	public int astroId;

	public int id;

	public int value;

	public bool notNull
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			throw null;
		}
	}

	public bool isNull
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			throw null;
		}
	}

	public bool isSpace
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			throw null;
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void SetNull()
	{
		throw null;
	}

	public SkillTarget skillTarget
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			throw null;
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void HateTarget(int _value, int _maxValue, EHatredOperation op)
	{
		throw null;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void HateTarget(int _astroId, int _id, int _value, int _maxValue, EHatredOperation op)
	{
		throw null;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Export(BinaryWriter w)
	{
		throw null;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Import(BinaryReader r)
	{
		throw null;
	}
}

[Serializable]
public struct HatredList
{
	public HatredTarget max;

	public HatredTarget h1;

	public HatredTarget h2;

	public HatredTarget h3;

	public HatredTarget h4;

	public HatredTarget h5;

	public HatredTarget h6;

	public HatredTarget min;

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void HateTarget(int id, int value, EHatredOperation op)
	{
		throw null;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void ClearMax()
	{
		throw null;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void HateTarget(ETargetType type, int id, int value, EHatredOperation op)
	{
		throw null;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void HateTarget(ETargetType type, int id, bool local, int value, EHatredOperation op)
	{
		throw null;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void HateTarget(int id, int value, int maxValue, EHatredOperation op)
	{
		throw null;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void HateTarget(EObjectType type, int id, int value, int maxValue, EHatredOperation op)
	{
		throw null;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void HateTarget(ETargetType type, int id, int value, int maxValue, EHatredOperation op)
	{
		throw null;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void HateTarget(ETargetType type, int id, bool local, int value, int maxValue, EHatredOperation op)
	{
		throw null;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Fade(float ratio, int c)
	{
		throw null;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Arrange()
	{
		throw null;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Merge(ref HatredList other)
	{
		throw null;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Merge(ref HatredList other, int maxValue)
	{
		throw null;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Reset()
	{
		this.max = default(HatredTarget);
		this.h1 = default(HatredTarget);
		this.h2 = default(HatredTarget);
		this.h3 = default(HatredTarget);
		this.h4 = default(HatredTarget);
		this.h5 = default(HatredTarget);
		this.h6 = default(HatredTarget);
		this.min = default(HatredTarget);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public HatredTarget RandomPick(float pick_ratio, ref int rseed)
	{
		throw null;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Sort()
	{
		throw null;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Export(BinaryWriter w)
	{
		w.Write(this.max.target);
		w.Write(this.max.value);
		w.Write(this.h1.target);
		w.Write(this.h1.value);
		w.Write(this.h2.target);
		w.Write(this.h2.value);
		w.Write(this.h3.target);
		w.Write(this.h3.value);
		w.Write(this.h4.target);
		w.Write(this.h4.value);
		w.Write(this.h5.target);
		w.Write(this.h5.value);
		w.Write(this.h6.target);
		w.Write(this.h6.value);
		w.Write(this.min.target);
		w.Write(this.min.value);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Import(BinaryReader r)
	{
		this.max.target = r.ReadInt32();
		this.max.value = r.ReadInt32();
		this.h1.target = r.ReadInt32();
		this.h1.value = r.ReadInt32();
		this.h2.target = r.ReadInt32();
		this.h2.value = r.ReadInt32();
		this.h3.target = r.ReadInt32();
		this.h3.value = r.ReadInt32();
		this.h4.target = r.ReadInt32();
		this.h4.value = r.ReadInt32();
		this.h5.target = r.ReadInt32();
		this.h5.value = r.ReadInt32();
		this.h6.target = r.ReadInt32();
		this.h6.value = r.ReadInt32();
		this.min.target = r.ReadInt32();
		this.min.value = r.ReadInt32();
	}
}
