/*
 * Represents a set of logical processors as a 64-bit mask tied to one processor group, with the
 * bit operations, conversions and text parsing that callers use to build thread affinities.
 * Equality, hashing and text output look at both the group and the mask, while Add, Sub and
 * Intersects work on the mask bits only. TryParse accepts a group:processor pair, one processor
 * number, or a 0b/0x mask literal, and returns false instead of throwing.
 */
using System;

using AOT;

using System.Numerics;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

/// <summary>
/// Explicit layout fixes the struct at 16 bytes: group fills bytes 0 to 3, bytes 4 to 7 stay
/// unused, and mask starts at byte 8.
/// </summary>
[StructLayout(LayoutKind.Explicit, Size =16)]
public struct ThreadAffinityMask {
    [FieldOffset(0)]
	public int group;
    [FieldOffset(8)]
	public ulong mask;
	/// <summary>
	/// None has group -1, so default(ThreadAffinityMask), with group 0 and mask 0, is not None.
	/// </summary>
	public bool IsNone { [MethodImpl(MethodImplOptions.NoInlining)] get {return this == None; } }
	public static ThreadAffinityMask None { [MethodImpl(MethodImplOptions.NoInlining)] get { return new ThreadAffinityMask() { group = -1, mask = 0 }; } }
	// Every processor of group 0.
	public static ThreadAffinityMask MASK_ALL { [MethodImpl(MethodImplOptions.NoInlining)] get { return Full(0, 64); } }
	// The low eight processors of the mask, as the affinity blocks panel shows them.
	public byte Mask { [MethodImpl(MethodImplOptions.NoInlining)] get { return (byte)(mask & 0xFFUL); } }
	/// <summary>
	/// Sets the low processorCount bits, e.g. Full(1, 6) gives group 1 with mask 0x3F; counts of 64
	/// or more take every bit, because 1UL &lt;&lt; 64 is 1 in C# and would give an empty mask.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)] public static ThreadAffinityMask Full(int group, int processorCount) { return new ThreadAffinityMask() { group = group, mask = processorCount >= 64 ? ulong.MaxValue : ((1UL << processorCount) - 1) }; }
	/// <summary>
	/// The group is the index divided by 64, and the ulong shift uses only the low six bits of the
	/// index, so processor 70 gives group 1 with bit 6 set.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)] public static ThreadAffinityMask SingleProcessor(int processorIndex) { return new ThreadAffinityMask() { group = processorIndex >> 6, mask = (1UL << processorIndex) }; }
	[MethodImpl(MethodImplOptions.NoInlining)] public static ThreadAffinityMask SinglePhysicalCore(CpuTopology cpuTopology, int coreIndex) { return cpuTopology.coreInfo[coreIndex]; }

	/// <summary>
	/// Add and Sub change only the mask bits and keep this instance's group, whatever the group of
	/// other.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)] public void Add(ThreadAffinityMask other) { mask |= other.mask; }
	[MethodImpl(MethodImplOptions.NoInlining)] public void Sub(ThreadAffinityMask other) { mask &= ~other.mask; }
	/// <summary>
	/// The result takes a's group.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)] public static ThreadAffinityMask And(ThreadAffinityMask a, ThreadAffinityMask b) { return new ThreadAffinityMask() { group = a.group, mask = a.mask & b.mask }; }
	[MethodImpl(MethodImplOptions.NoInlining)] public bool Intersects(ThreadAffinityMask other) { return (mask & other.mask) != 0; }
	/// <summary>
	/// A ulong shift counts modulo 64, so Contains(70) tests bit 6.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)] public bool Contains(int processorIndex) { return ((mask >> processorIndex) & 1) != 0;}
	[MethodImpl(MethodImplOptions.NoInlining)] public int BitCount() { return PopCount(mask); }
	/// <summary>
	/// Isolates the lowest set bit, e.g. mask 0b1100 gives 0b0100; an empty mask yields
	/// TrailingZeroCount 64 and stays empty.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)] public ThreadAffinityMask FirstProcessorMask() { return new ThreadAffinityMask() { group = group, mask = TrailingZeroCount(mask) >= 64 ? 0 : (1UL << TrailingZeroCount(mask)) }; }
	[MethodImpl(MethodImplOptions.NoInlining)] public void SelectFirstProcessor() { mask = FirstProcessorMask().mask; }

	/// <summary>
	/// Clears the lowest set bit each pass, so the loop runs once per set bit: 0b1011 takes three
	/// passes.
	/// </summary>
	private static int PopCount(ulong value) {
		int count = 0;
		while (value != 0) {
			value &= value - 1;
			count++;
		}
		return count;
	}
	/// <summary>
	/// Zero is answered up front with 64, because the shift loop below would never end on it.
	/// </summary>
	private static int TrailingZeroCount(ulong value) {
		if (value == 0)
			return 64;
		int count = 0;
		while ((value & 1) == 0) {
			value >>= 1;
			count++;
		}
		return count;
	}

	#region constructors
	[MethodImpl(MethodImplOptions.NoInlining)] public static explicit operator ThreadAffinityMask(ulong number) { return new ThreadAffinityMask() { mask = number, group = 0 }; }
	[MethodImpl(MethodImplOptions.NoInlining)] public static explicit operator ThreadAffinityMask(long number) { return new ThreadAffinityMask() { mask = (ulong)number, group = 0 }; }
	[MethodImpl(MethodImplOptions.NoInlining)] public static explicit operator ThreadAffinityMask(uint number) { return new ThreadAffinityMask() { mask = number, group = 0 };}
	/// <summary>
	/// The int is widened through uint, so only the low 32 bits can be set:
	/// (ThreadAffinityMask)(-1) gives 0xFFFFFFFF, while the long overload gives all 64 bits.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)] public static explicit operator ThreadAffinityMask(int number) { return new ThreadAffinityMask() { mask = (uint)number, group = 0 }; }
	#endregion

	#region operators
	/// <summary>
	/// Both fields must match, so equal bits in different groups compare unequal; Equals and
	/// GetHashCode follow the same rule.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)] public static bool operator == (ThreadAffinityMask lhs, ThreadAffinityMask rhs) { return lhs.mask == rhs.mask && lhs.group == rhs.group; }
	[MethodImpl(MethodImplOptions.NoInlining)] public static bool operator != (ThreadAffinityMask lhs, ThreadAffinityMask rhs) { return lhs.mask != rhs.mask || lhs.group != rhs.group; }
	/// <summary>
	/// Whitespace is trimmed first, then the text is tried as group:processor; if no colon follows
	/// a leading digit run, it is reread from the start as a 0b binary, 0x hex or plain decimal
	/// value. threadMask is None on every false return.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static unsafe bool TryParse(string input, out ThreadAffinityMask threadMask) {
		threadMask = None;
		if (input == null)
			return false;
		try {
			int idx = 0;
            int len = input.Length;

            // Skip leading/trailing whitespace
            while (idx < len && char.IsWhiteSpace(input[idx])) idx++;
			while (len > idx && char.IsWhiteSpace(input[len - 1])) len--;
			if (idx >= len)
				return false;

			// Try parse new format: [group]:processors
			// Try parse by: group:processor
			int start = idx;
			int part1 = 0;
			int c = 0;
			fixed (char* ptr = input) {
				char* p = ptr + idx;
				while (len > idx && *p != '\0' && char.IsDigit(*p)) {
					part1 = part1 * 10 + (*p - '0');
					p++;
					c++;
					idx++;
				}
				// Example: "1:3" gives part1 1 and part2 3, so group 1 with bit 3, provided the
				// group is below ThreadAffinitySystem.MaximumGroupCount; processor numbers of 64
				// or more return false.
				if (c >= 1 && (len > idx && *p == ':')) {
					p++;
					idx++;
					int part2 = 0;
					c = 0;
					while (len > idx && *p != '\0' && char.IsDigit(*p)) {
						part2 = part2 * 10 + (*p - '0');
						p++;
						idx++;
						c++;
					}
					if (c >= 1 && (part1 >= 0 && part1 < ThreadAffinitySystem.MaximumGroupCount) && (part2 >= 0 && part2 < 64)) {
						threadMask.group = part1;
						threadMask.mask = 1UL << part2;
					} else {
						// Wrong group index
						return false;
					}
				} else {
					// Rewinds to the first non-blank character so the digits already read as part1
					// are parsed again under the other formats.
					p = ptr + start;
					idx = start;
					// Try parse format: 0b010101
					bool binary = false, hex = false;
					// A prefix is looked for only when more than two characters remain, so a bare
					// "0x" is read as the decimal 0.
					if (len - idx > 2) {
						if (p[0] == '0' && p[1] == 'b') {
							binary = true;
							p += 2;
							idx += 2;
						} else if (p[0] == '0' && p[1] == 'x') {
							hex = true;
							p += 2;
							idx += 2;
						}
					}
					ulong currentMask = 0;
					if (!binary && !hex) {
						while (len > idx && char.IsDigit(*p)) {
							currentMask = currentMask * 10 + (ulong)(*p - '0');
							idx++;
							p++;
						}
					} else if (binary) {
						// Underscores are passed over as digit separators; any other character
						// fails the parse.
						while (len > idx) {
							if (*p == '0' || *p == '1')
								currentMask = (currentMask << 1) | (ulong)(*p - '0');
							else if (*p == '\0')
								break;
							else if (*p != '_') {
								// Wrong symbol
								return false;
							}
							idx++;
							p++;
						}
					} else if (hex) {
						while (len > idx) {
							if ('0' <= *p && '9' >= *p)
								currentMask = (currentMask << 4) | (ulong)((*p) - '0');
							else if ('a' <= *p && 'f' >= *p)
								currentMask = (currentMask << 4) | (ulong)((*p) - 'a') + 10;
							else if ('A' <= *p && 'F' >= *p)
								currentMask = (currentMask << 4) | (ulong)((*p) - 'A') + 10;
							else if (*p == '\0')
								break;
							else if (*p != '_') {
								// Wrong symbol
								return false;
							}
							idx++;
							p++;
						}
					}
					// Prefixed literals become a whole mask in group 0, while a decimal number
					// names one processor, with the number divided by 64 as its group and the
					// remainder as its bit. Examples: "0x1F" gives group 0 mask 0x1F, "70" gives
					// group 1 bit 6.
					threadMask.group = (binary || hex || currentMask < 64) ? 0 : (int)(currentMask >> 6);
					threadMask.mask = (binary || hex) ? currentMask : (currentMask < 64 ? 1UL << (int)currentMask : (1UL << (int)(currentMask % 64)));
				}
			}
		} catch {
			// Fail on exceptions
			return false;
		}
		return true;
	}
	#endregion

	[MethodImpl(MethodImplOptions.NoInlining)] public override bool Equals(object obj) { return obj is ThreadAffinityMask m && m == this; }
	[MethodImpl(MethodImplOptions.NoInlining)] public override int GetHashCode() { return HashCode.Combine(group, mask); }
	/// <summary>
	/// Prints the mask in decimal, e.g. Full(0, 8) prints "0:255".
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)] public override string ToString() { return $"{group}:{mask}"; }
}
