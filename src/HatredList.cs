/*
 * Keeps hatred, a weight per target. HatredTarget packs a target into one int: bits 24 to 27 the
 * type, the low 24 bits the object id, bit 30 set for a target in space. EnemyHatredTarget keeps
 * one enemy with its astro id and weight. HatredList holds eight HatredTarget slots, max to min,
 * kept most hated first; HateTarget adds or sets a weight and re-sorts, Fade decays every weight,
 * and RandomPick chooses one of them.
 */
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
			// objectType and targetType read the same four bits, cast to different enums.
			return (EObjectType)((this.target >> 24) & 0xF);
		}
	}

	public ETargetType targetType
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return (ETargetType)((this.target >> 24) & 0xF);
		}
	}

	public int objectId
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			// For target 0x43000005 this gives 5, with type 3 and isSpace true.
			return this.target & 0xFFFFFF;
		}
	}

	public bool isSpace
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return (this.target & 0x40000000) != 0;
		}
	}

	public bool isLocal
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			// Zero is excluded, so a null target is neither local nor in space.
			return this.target != 0 && (this.target & 0x40000000) == 0;
		}
	}

	public bool notNull
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return this.target != 0;
		}
	}

	public bool isNull
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return this.target == 0;
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void SetNull()
	{
		this.target = 0;
		this.value = 0;
	}

	public SkillTargetLocal skillTargetLocal
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return new SkillTargetLocal
			{
				type = this.targetType,
				id = this.objectId
			};
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public SkillTarget GetSkillTarget(int localPlanetId)
	{
		// A local target takes the given planet id; a space target gets astro id 0.
		return new SkillTarget
		{
			type = this.targetType,
			id = this.objectId,
			astroId = this.isLocal ? localPlanetId : 0
		};
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public override string ToString()
	{
		return this.targetType.ToString() + " " + this.objectId + (this.isSpace ? " (space)" : " (local)") + ": " + this.value;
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
			return this.id != 0;
		}
	}

	public bool isNull
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return this.id == 0;
		}
	}

	public bool isSpace
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			// True for astro ids divisible by 100, 0 included, or at least 1000000.
			return this.astroId % 100 == 0 || this.astroId >= 1000000;
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void SetNull()
	{
		this.astroId = 0;
		this.id = 0;
		this.value = 0;
	}

	public SkillTarget skillTarget
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return new SkillTarget
			{
				type = ETargetType.Enemy,
				id = this.id,
				astroId = this.astroId
			};
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void HateTarget(int _value, int _maxValue, EHatredOperation op)
	{
		// Add adds to the current weight, any other op replaces it; the result is capped at
		// _maxValue and a weight of 0 or less clears the whole entry. 80 plus 50 with a cap of 100
		// gives 100.
		int v = (op == EHatredOperation.Add) ? (this.value + _value) : _value;
		this.value = (v > _maxValue) ? _maxValue : v;
		if (this.value <= 0)
		{
			this.SetNull();
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void HateTarget(int _astroId, int _id, int _value, int _maxValue, EHatredOperation op)
	{
		// The same enemy updates its weight; another one takes over only with a positive weight
		// above the current one, or when empty. Current weight 40: a new enemy at 30 is ignored,
		// one at 50 replaces it.
		if (this.astroId == _astroId && this.id == _id)
		{
			this.HateTarget(_value, _maxValue, op);
		}
		else if (_value > 0 && (this.isNull || _value > this.value))
		{
			this.astroId = _astroId;
			this.id = _id;
			this.value = (_value > _maxValue) ? _maxValue : _value;
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Export(BinaryWriter w)
	{
		w.Write(this.astroId);
		w.Write(this.id);
		w.Write(this.value);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Import(BinaryReader r)
	{
		this.astroId = r.ReadInt32();
		this.id = r.ReadInt32();
		this.value = r.ReadInt32();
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
		this.HateTarget(id, value, int.MaxValue, op);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void ClearMax()
	{
		this.max.SetNull();
		this.Arrange();
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void HateTarget(ETargetType type, int id, int value, EHatredOperation op)
	{
		this.HateTarget(type, id, true, value, int.MaxValue, op);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void HateTarget(ETargetType type, int id, bool local, int value, EHatredOperation op)
	{
		this.HateTarget(type, id, local, value, int.MaxValue, op);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void HateTarget(int id, int value, int maxValue, EHatredOperation op)
	{
		// Id 0 is the null target and is never stored.
		if (id == 0)
		{
			return;
		}
		for (int i = 0; i < 8; i++)
		{
			ref HatredTarget slot = ref this.Slot(i);
			if (slot.target == id)
			{
				// Found: Add adds to the weight, other ops replace it; capped, cleared at 0 or
				// below, then re-sorted.
				int v = (op == EHatredOperation.Add) ? (slot.value + value) : value;
				slot.value = (v > maxValue) ? maxValue : v;
				if (slot.value <= 0)
				{
					slot.SetNull();
				}
				this.Sort();
				return;
			}
		}
		// A new target needs a positive weight.
		if (value <= 0)
		{
			return;
		}
		// A new target takes a free slot, else the least hated one's where it is hated more.
		ref HatredTarget last = ref this.min;
		// Sort keeps free slots at the end, so min is null whenever any slot is free. With all
		// eight in use and min at 10, a new weight of 12 replaces it and one of 10 or less is
		// dropped.
		if (last.isNull || value > last.value)
		{
			last.target = id;
			last.value = (value > maxValue) ? maxValue : value;
			this.Sort();
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void HateTarget(EObjectType type, int id, int value, int maxValue, EHatredOperation op)
	{
		this.HateTarget((ETargetType)type, id, true, value, maxValue, op);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void HateTarget(ETargetType type, int id, int value, int maxValue, EHatredOperation op)
	{
		this.HateTarget(type, id, true, value, maxValue, op);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void HateTarget(ETargetType type, int id, bool local, int value, int maxValue, EHatredOperation op)
	{
		// Type 3, id 5, not local gives 3 << 24 | 5 | 0x40000000 = 0x43000005; bits of the id
		// above the low 24 are dropped.
		this.HateTarget(((int)type & 0xF) << 24 | (id & 0xFFFFFF) | (local ? 0 : 0x40000000), value, maxValue, op);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Fade(float ratio, int c)
	{
		for (int i = 0; i < 8; i++)
		{
			ref HatredTarget slot = ref this.Slot(i);
			if (slot.notNull)
			{
				// Scaled, then reduced: 100 with ratio 0.9 and c 5 gives 85; a target reaching 0
				// or below is cleared.
				slot.value = (int)(slot.value * ratio) - c;
				if (slot.value <= 0)
				{
					slot.SetNull();
				}
			}
		}
		// Arrange only closes the gaps; it does not re-sort.
		this.Arrange();
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Arrange()
	{
		// The targets close up to the front in their order; the free slots go to the end.
		int n = 0;
		for (int i = 0; i < 8; i++)
		{
			HatredTarget t = this.Slot(i);
			if (t.notNull)
			{
				this.Slot(n++) = t;
			}
		}
		for (; n < 8; n++)
		{
			this.Slot(n).SetNull();
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Merge(ref HatredList other)
	{
		this.Merge(ref other, int.MaxValue);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Merge(ref HatredList other, int maxValue)
	{
		for (int i = 0; i < 8; i++)
		{
			HatredTarget t = other.Slot(i);
			if (t.notNull)
			{
				// Weights of a target already held are summed; others enter as new targets under
				// the min-slot rule.
				this.HateTarget(t.target, t.value, maxValue, EHatredOperation.Add);
			}
		}
	}

	// The slot at index i: max, h1 to h6, min.
	[MethodImpl(MethodImplOptions.NoInlining)]
	[System.Diagnostics.CodeAnalysis.UnscopedRef]
	private ref HatredTarget Slot(int i)
	{
		// Any index outside 0 to 6, negatives included, returns min.
		switch (i)
		{
		case 0:
			return ref this.max;
		case 1:
			return ref this.h1;
		case 2:
			return ref this.h2;
		case 3:
			return ref this.h3;
		case 4:
			return ref this.h4;
		case 5:
			return ref this.h5;
		case 6:
			return ref this.h6;
		default:
			return ref this.min;
		}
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
		// The most hated target with the chance pick_ratio, else any target of the list alike.
		int count = 0;
		// Counts the leading used slots; Sort and Arrange keep the used ones at the front.
		while (count < 8 && this.Slot(count).notNull)
		{
			count++;
		}
		if (count == 0)
		{
			return default(HatredTarget);
		}
		// A linear congruential step; the mask keeps rseed non-negative, so the shift and
		// remainder below stay in range.
		rseed = (int)((uint)rseed * 1103515245u + 12345u & 0x7FFFFFFF);
		// The low 16 bits over 65536 give a value in [0, 1): 0x4000 gives 0.25, which picks max
		// when pick_ratio is 0.3.
		if ((rseed & 0xFFFF) / 65536f < pick_ratio)
		{
			return this.max;
		}
		rseed = (int)((uint)rseed * 1103515245u + 12345u & 0x7FFFFFFF);
		// Otherwise a second draw picks among the used slots; with 3 in use, (rseed >> 8) % 3 is
		// 0, 1 or 2.
		return this.Slot((rseed >> 8) % count);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Sort()
	{
		// Most hated first; the free slots at the end.
		for (int i = 1; i < 8; i++)
		{
			HatredTarget t = this.Slot(i);
			int j = i - 1;
			// Insertion sort by weight, largest first: an earlier slot moves back when it is free
			// or, for a used t, lighter; equal weights keep their order.
			while (j >= 0 && (this.Slot(j).isNull || (t.notNull && this.Slot(j).value < t.value)))
			{
				this.Slot(j + 1) = this.Slot(j);
				j--;
			}
			this.Slot(j + 1) = t;
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Export(BinaryWriter w)
	{
		// Eight target and weight pairs, 64 bytes, in slot order; Import reads them back in the
		// same order.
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
