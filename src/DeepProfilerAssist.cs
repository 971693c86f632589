/*
 * Holds the profiler's per-thread settings: a 32-bit core mask for each thread ordinal and a pair
 * of flags for each boolean trigger. Requested flag values wait in globalsAfter until ApplyGlobals
 * copies them into globalsBefore. Changes go through Settings, and ToggleBitMask can call
 * NotifyChanged on DeepProfiler.profilerAssist, which hands that assist to onChanged. Clone builds
 * new Settings and copies the masks and flags into them.
 */
using System;

public class DeepProfilerAssist
{
	// The core mask of every thread ordinal (bit i: logical processor i of the thread's group).
	public class CoreMaskTable
	{
		public uint[] masks;

		public CoreMaskTable(int count)
		{
			this.masks = new uint[count];
		}

		/// <summary>
		/// Every mask read and write runs this bounds check, so an out-of-range index is turned
		/// away instead of throwing.
		/// </summary>
		public bool Valid(int threadIndex)
		{
			return threadIndex >= 0 && threadIndex < this.masks.Length;
		}

		/// <summary>
		/// An out-of-range thread gets 0, an empty mask, so no cores show as set.
		/// </summary>
		public uint MetaDataToCoreMask(int threadIndex)
		{
			return this.Valid(threadIndex) ? this.masks[threadIndex] : 0u;
		}
	}

	public class Settings
	{
		public CoreMaskTable core_mask;

		// Per trigger: the value in force (before) and the value asked for (after).
		public bool[] globalsBefore;

		public bool[] globalsAfter;

		public Settings()
		{
			this.core_mask = new CoreMaskTable(DeepProfiler.kMaxThreadOrdinals);
			// Trigger values index these arrays directly, so each value must be below this count.
			int triggerCount = Enum.GetValues(typeof(UIDeepProfilerSettings.BoolTrigger)).Length;
			this.globalsBefore = new bool[triggerCount];
			this.globalsAfter = new bool[triggerCount];
		}

		public (bool before, bool after) GetGlobal(UIDeepProfilerSettings.BoolTrigger trigger)
		{
			return (this.globalsBefore[(int)trigger], this.globalsAfter[(int)trigger]);
		}

		public void SetGlobal(UIDeepProfilerSettings.BoolTrigger trigger, bool value)
		{
			// Only the requested value changes; the value in force stays until ApplyGlobals.
			this.globalsAfter[(int)trigger] = value;
		}

		public void ApplyGlobals()
		{
			Array.Copy(this.globalsAfter, this.globalsBefore, this.globalsAfter.Length);
		}

		public void SetCoreMask(int threadIndex, uint mask)
		{
			if (this.core_mask.Valid(threadIndex))
			{
				this.core_mask.masks[threadIndex] = mask;
			}
		}

		public bool ToggleBitMask(int threadIndex, int bit, bool notify = false)
		{
			// C# keeps only the low five bits of a uint shift count, so 1u << 32 would flip bit 0;
			// such bits return false.
			if (!this.core_mask.Valid(threadIndex) || bit < 0 || bit >= 32)
			{
				return false;
			}
			// Example: mask 0b0101 with bit 1 becomes 0b0111, and toggling bit 1 again gives back
			// 0b0101.
			this.core_mask.masks[threadIndex] ^= 1u << bit;
			if (notify)
			{
				DeepProfiler.profilerAssist.NotifyChanged();
			}
			return true;
		}

		// Whether the thread's core mask holds cores of both classes of a hybrid CPU; hasECore tells
		// whether it holds any efficiency core.
		public bool DoesCoreMaskHasHeteroCores(int threadIndex, CpuTopology cpuTopology, out bool hasECore)
		{
			hasECore = false;
			if (cpuTopology == null || cpuTopology.hybridPolicy == HybridPolicy.None)
			{
				return false;
			}
			uint mask = this.core_mask.MetaDataToCoreMask(threadIndex);
			bool hasPCore = false;
			for (int i = 0; i < cpuTopology.pCore.Length; i++)
			{
				// Core numbers of 32 and above cannot appear in the mask and are skipped.
				if (cpuTopology.pCore[i] < 32 && ((mask >> cpuTopology.pCore[i]) & 1u) != 0u)
				{
					hasPCore = true;
				}
			}
			for (int j = 0; j < cpuTopology.eCore.Length; j++)
			{
				if (cpuTopology.eCore[j] < 32 && ((mask >> cpuTopology.eCore[j]) & 1u) != 0u)
				{
					hasECore = true;
				}
			}
			return hasPCore && hasECore;
		}

		public void CopyFrom(Settings other)
		{
			Array.Copy(other.core_mask.masks, this.core_mask.masks, Math.Min(other.core_mask.masks.Length, this.core_mask.masks.Length));
			Array.Copy(other.globalsBefore, this.globalsBefore, this.globalsBefore.Length);
			Array.Copy(other.globalsAfter, this.globalsAfter, this.globalsAfter.Length);
		}

		public Settings Clone()
		{
			Settings copy = new Settings();
			copy.CopyFrom(this);
			return copy;
		}
	}

	public Settings settings = new Settings();

	public Action<DeepProfilerAssist> onChanged;

	public void NotifyChanged()
	{
		if (this.onChanged != null)
		{
			this.onChanged(this);
		}
	}
}
