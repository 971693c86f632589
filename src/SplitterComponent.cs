/*
 * Splitter state with four belt slots (A–D), each with an input and an output priority value, plus
 * the priority settings saved with the factory. inPriority and prioritySlotPresets hold a 4-bit
 * mask of prioritized input slots, with 255 handled as a special value. outPriority and outFilter
 * hold the output choice, where -1 means none. SetPriority and the Alternate/Reorder methods
 * rewrite the per-slot values and then rebuild the mask or filter from them. CheckPriorityPreset
 * and UnsetPriority bring the flags and presets back in line.
 */
using System.IO;
using System.Runtime.CompilerServices;

public partial struct SplitterComponent
{
	public bool inPriority;

	public bool outPriority;

	public byte prioritySlotPresets;

	public int outFilter;

	public int outFilterPreset;

	public int id;

	public int entityId;

	public int beltA;

	public int beltB;

	public int beltC;

	public int beltD;

	public int input0;

	public int input1;

	public int input2;

	public int input3;

	public int output0;

	public int output1;

	public int output2;

	public int output3;

	public int topId;

	public int bottomId;

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void SetEmpty()
	{
		id = 0;
		entityId = 0;
		beltA = 0;
		beltB = 0;
		beltC = 0;
		beltD = 0;
		input0 = 0;
		input1 = 0;
		input2 = 0;
		input3 = 0;
		output0 = 0;
		output1 = 0;
		output2 = 0;
		output3 = 0;
		inPriority = false;
		outPriority = false;
		prioritySlotPresets = 0;
		outFilter = 0;
		outFilterPreset = 0;
		topId = 0;
		bottomId = 0;
	}

	/// <summary>
	/// Per-slot values are written as sbyte, and outFilter and its preset as short. Import widens
	/// them back, so the values must fit those ranges.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Export(BinaryWriter w)
	{
		w.Write(id);
		w.Write(entityId);
		w.Write(beltA);
		w.Write(beltB);
		w.Write(beltC);
		w.Write(beltD);
		w.Write((sbyte)input0);
		w.Write((sbyte)input1);
		w.Write((sbyte)input2);
		w.Write((sbyte)input3);
		w.Write((sbyte)output0);
		w.Write((sbyte)output1);
		w.Write((sbyte)output2);
		w.Write((sbyte)output3);
		w.Write(inPriority);
		w.Write(outPriority);
		w.Write(prioritySlotPresets);
		w.Write((short)outFilter);
		w.Write((short)outFilterPreset);
		w.Write(topId);
		w.Write(bottomId);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Import(BinaryReader r)
	{
		id = r.ReadInt32();
		entityId = r.ReadInt32();
		beltA = r.ReadInt32();
		beltB = r.ReadInt32();
		beltC = r.ReadInt32();
		beltD = r.ReadInt32();
		input0 = r.ReadSByte();
		input1 = r.ReadSByte();
		input2 = r.ReadSByte();
		input3 = r.ReadSByte();
		output0 = r.ReadSByte();
		output1 = r.ReadSByte();
		output2 = r.ReadSByte();
		output3 = r.ReadSByte();
		inPriority = r.ReadBoolean();
		outPriority = r.ReadBoolean();
		prioritySlotPresets = r.ReadByte();
		outFilter = r.ReadInt16();
		outFilterPreset = r.ReadInt16();
		topId = r.ReadInt32();
		bottomId = r.ReadInt32();
	}

	/// <summary>
	/// Slots 0–3 map to belts A–D. Any other slot gives 0.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public int GetSlotBelt(int slot)
	{
		switch (slot)
		{
		case 0:
			return beltA;
		case 1:
			return beltB;
		case 2:
			return beltC;
		case 3:
			return beltD;
		default:
			return 0;
		}
	}

	/// <summary>
	/// Setting a slot's belt as an input also sets that slot's input value to -1. Slots outside 0–3
	/// change nothing.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void AlterBelt(int slot, int beltId, bool isInput)
	{
		switch (slot)
		{
		case 0:
			beltA = beltId;
			if (isInput)
			{
				input0 = -1;
			}
			break;
		case 1:
			beltB = beltId;
			if (isInput)
			{
				input1 = -1;
			}
			break;
		case 2:
			beltC = beltId;
			if (isInput)
			{
				input2 = -1;
			}
			break;
		case 3:
			beltD = beltId;
			if (isInput)
			{
				input3 = -1;
			}
			break;
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void CheckPriorityPreset()
	{
		// Without input priority the presets become 255. Without output priority the filter
		// becomes -1.
		prioritySlotPresets = (byte)((!inPriority) ? 255u : ((uint)(int)prioritySlotPresets));
		outFilter = ((!outPriority) ? (-1) : outFilter);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void SetPriority(int slot, bool isPriority, int filter)
	{
		if (isPriority)
		{
			// Turning priority on returns early when input priority is set and the presets are
			// 255. Otherwise, presets of 255 restart at 0, the slot's input becomes 1 and its bit
			// is set. Example: presets 2, slot 2 → 6.
			if (inPriority && prioritySlotPresets == 255)
			{
				return;
			}
			inPriority = true;
			if (prioritySlotPresets == 255)
			{
				prioritySlotPresets = 0;
			}
			switch (slot)
			{
			case 0:
				input0 = 1;
				break;
			case 1:
				input1 = 1;
				break;
			case 2:
				input2 = 1;
				break;
			case 3:
				input3 = 1;
				break;
			}
			prioritySlotPresets = (byte)((uint)prioritySlotPresets | (uint)(byte)(1 << slot));
		}
		else
		{
			// Turning priority off while input priority is off or the presets are 255 leaves
			// inPriority true unless the presets are 15.
			if (!inPriority || prioritySlotPresets == 255)
			{
				inPriority = !(prioritySlotPresets == 15);
				bool noPresets = prioritySlotPresets == 0;
				// With no presets, only this slot's input goes to 0.
				if (noPresets)
				{
					switch (slot)
					{
					case 0:
						input0 = 0;
						break;
					case 1:
						input1 = 0;
						break;
					case 2:
						input2 = 0;
						break;
					case 3:
						input3 = 0;
						break;
					}
				}
				// With presets of 255, this slot's input becomes -1 and the other three become 0.
				bool allPresets = prioritySlotPresets == 255;
				if (allPresets)
				{
					switch (slot)
					{
					case 0:
						input0 = -1;
						input1 = (input2 = (input3 = 0));
						break;
					case 1:
						input1 = -1;
						input0 = (input2 = (input3 = 0));
						break;
					case 2:
						input2 = -1;
						input1 = (input0 = (input3 = 0));
						break;
					case 3:
						input3 = -1;
						input1 = (input2 = (input0 = 0));
						break;
					}
				}
				// Presets of 0 stay as they are; otherwise the slot's bit is cleared. With 255,
				// the other three bits of 15 are also ORed in. Example: presets 7, slot 0 → 6.
				prioritySlotPresets = (byte)((noPresets ? ((int)prioritySlotPresets) : ((int)prioritySlotPresets & (byte)(~(1 << slot)))) | (allPresets ? (15 & ~(1 << slot)) : 0));
			}
			else
			{
				// With input priority on and an ordinary mask, the slot is added exactly as when
				// turning priority on.
				inPriority = true;
				prioritySlotPresets = (byte)((uint)prioritySlotPresets | (uint)(byte)(1 << slot));
				switch (slot)
				{
				case 0:
					input0 = 1;
					break;
				case 1:
					input1 = 1;
					break;
				case 2:
					input2 = 1;
					break;
				case 3:
					input3 = 1;
					break;
				}
			}
		}
		// The filter is the given one when turning on and -1 otherwise. outPriority is true only
		// when the filter is not -1.
		outPriority = (outFilter = ((!isPriority) ? (-1) : filter)) != -1;
	}

	/// <summary>
	/// Both priorities clear, the presets go to 0 and both filters go to -1.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void UnsetPriority()
	{
		inPriority = false;
		outPriority = false;
		prioritySlotPresets = 0;
		outFilter = -1;
		outFilterPreset = -1;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public int InputPriority(int index)
	{
		// An index outside 0–3 gives 0.
		switch (index)
		{
		case 0:
			return input0;
		case 1:
			return input1;
		case 2:
			return input2;
		case 3:
			return input3;
		}
		return 0;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public int OutputPriority(int index)
	{
		switch (index)
		{
		case 0:
			return output0;
		case 1:
			return output1;
		case 2:
			return output2;
		case 3:
			return output3;
		}
		return 0;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void InputAlternate(int index)
	{
		switch (index)
		{
		case 0:
			// Flips a slot's value as 1 - value, so 0 and 1 swap and -1 becomes 2.
			input0 = 1 - input0;
			break;
		case 1:
			input1 = 1 - input1;
			break;
		case 2:
			input2 = 1 - input2;
			break;
		case 3:
			input3 = 1 - input3;
			break;
		}
		// Rebuilds the presets by using the four inputs as bits, which is exact only when each is
		// 0 or 1. Example: inputs 1, 0, 1, 0 → 5.
		prioritySlotPresets = (byte)((input3 << 3) | (input2 << 2) | (input1 << 1) | input0);
		inPriority = true;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void InputReorder()
	{
		// The first slot with input 0 stays at 0, and the other slots are numbered 1, 2, 3 in
		// order. With no 0 slot, the values are left unchanged.
		int freeSlot = -1;
		for (int i = 0; i < 4; i++)
		{
			int priority = InputPriority(i);
			if (priority == 0)
			{
				freeSlot = i;
				break;
			}
		}
		if (freeSlot != -1)
		{
			switch (freeSlot)
			{
			case 0:
				input0 = 0;
				input1 = 1;
				input2 = 2;
				input3 = 3;
				break;
			case 1:
				input0 = 1;
				input1 = 0;
				input2 = 2;
				input3 = 3;
				break;
			case 2:
				input0 = 1;
				input1 = 2;
				input2 = 0;
				input3 = 3;
				break;
			default:
				input0 = 1;
				input1 = 2;
				input2 = 3;
				input3 = 0;
				break;
			}
		}
		// In every case input priority is turned on and all four bits are set (15).
		inPriority = true;
		prioritySlotPresets = 15;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void OutputAlternate(int index)
	{
		switch (index)
		{
		case 0:
			output0 = 1 - output0;
			break;
		case 1:
			output1 = 1 - output1;
			break;
		case 2:
			output2 = 1 - output2;
			break;
		case 3:
			output3 = 1 - output3;
			break;
		}
		// The filter weights the outputs by 1, 2, 4 and 8. Example: outputs 1, 0, 0, 1 → 9.
		outFilter = output0 + output1 * 2 + output2 * 4 + output3 * 8;
		outPriority = true;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void OutputReorder()
	{
		// Finds the first slot with output 0, then reassigns values only when the other three
		// match one of two patterns. Any other pattern keeps the current values.
		int freeSlot = -1;
		for (int i = 0; i < 4; i++)
		{
			int priority = OutputPriority(i);
			if (priority == 0)
			{
				freeSlot = i;
				break;
			}
		}
		if (freeSlot != -1)
		{
			switch (freeSlot)
			{
			case 0:
			{
				int priorityA = OutputPriority(1);
				int priorityB = OutputPriority(2);
				int priorityC = OutputPriority(3);
				// For free slot 0: if slot 1 is 1 and slots 2 and 3 are at least 2, the outputs
				// become 1, 0, 2, 3. If slot 3 is 1 and slots 1 and 2 are at least 2, they become
				// 1, 2, 0, 3.
				if (priorityA == 1 && priorityB >= 2 && priorityC >= 2)
				{
					output0 = 1;
					output1 = 0;
					output2 = 2;
					output3 = 3;
				}
				else
				{
					if (!(priorityC == 1) || priorityA < 2 || priorityB < 2)
					{
						break;
					}
					output0 = 1;
					output1 = 2;
					output2 = 0;
					output3 = 3;
				}
				break;
			}
			case 1:
			{
				int priorityA = OutputPriority(0);
				int priorityB = OutputPriority(2);
				int priorityC = OutputPriority(3);
				if (priorityA == 1 && priorityB >= 2 && priorityC >= 2)
				{
					output0 = 1;
					output1 = 0;
					output2 = 2;
					output3 = 3;
				}
				else
				{
					if (!(priorityC == 1) || priorityA < 2 || priorityB < 2)
					{
						break;
					}
					output1 = 2;
					output2 = 0;
					output3 = 3;
				}
				break;
			}
			case 2:
			{
				int priorityA = OutputPriority(0);
				int priorityB = OutputPriority(1);
				int priorityC = OutputPriority(3);
				if (priorityA == 1 && priorityB >= 2 && priorityC >= 2)
				{
					output0 = 2;
					output1 = 0;
					output2 = 1;
					output3 = 3;
				}
				else
				{
					if (!(priorityC == 1) || priorityA < 2 || priorityB < 2)
					{
						break;
					}
					output2 = 1;
					output1 = 2;
					output3 = 3;
				}
				break;
			}
			default:
			{
				int priorityA = OutputPriority(0);
				int priorityB = OutputPriority(1);
				int priorityC = OutputPriority(2);
				if (priorityA == 1 && priorityB >= 2 && priorityC >= 2)
				{
					output0 = 2;
					output1 = 0;
					output2 = 1;
					output3 = 3;
				}
				else
				{
					if (!(priorityC == 1) || priorityA < 2 || priorityB < 2)
					{
						break;
					}
					output3 = 2;
					output1 = 1;
					output2 = 0;
				}
				break;
			}
			}
		}
		// Whatever the reorder did, the filter is rebuilt with weights 1, 2, 4 and 8, and output
		// priority is turned on.
		outFilter = output0 + output1 * 2 + output2 * 4 + output3 * 8;
		outPriority = true;
	}
}
