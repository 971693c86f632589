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
		throw null;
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
		throw null;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Import(BinaryReader r)
	{
		throw null;
	}
}
