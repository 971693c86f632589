/*
 * Computes a table-driven 64-bit CRC over an array prefix or over a whole stream read in 64 KiB
 * chunks. The top bit is then cleared so the value fits a non-negative long. The static
 * constructor builds the 256-entry table before any Compute runs. Both paths share the all-ones
 * start and the final inversion, so equal bytes give equal results.
 */
using System.IO;
using System.Runtime.CompilerServices;
using UnityEngine;

public static class CRC63
{
	public static readonly ulong[] s_CRC64Table;

	[MethodImpl(MethodImplOptions.NoInlining)]
	public static long Compute(byte[] data)
	{
		return CRC63.Compute(data, data.Length);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public static long Compute(byte[] data, int length)
	{
		ulong num = ulong.MaxValue;
		for (int i = 0; i < length; i++)
		{
			num = CRC63.s_CRC64Table[(int)((num ^ data[i]) & 255UL)] ^ num >> 8;
		}
		num ^= ulong.MaxValue;
		ulong num2 = num & 9223372036854775807UL;
		if (num2 == 0UL)
		{
			// A zero result is swapped for a fixed nonzero constant, so Compute never returns 0.
			num2 = 7247150618917653484UL;
		}
		return (long)num2;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public static long Compute(Stream stream)
	{
		byte[] array = new byte[65536];
		ulong num = ulong.MaxValue;
		for (int num2 = stream.Read(array, 0, 65536); num2 > 0; num2 = stream.Read(array, 0, 65536))
		{
			for (int i = 0; i < num2; i++)
			{
				num = CRC63.s_CRC64Table[(int)((num ^ array[i]) & 255UL)] ^ num >> 8;
			}
		}
		num ^= ulong.MaxValue;
		ulong num3 = num & 9223372036854775807UL;
		if (num3 == 0UL)
		{
			num3 = 7247150618917653484UL;
		}
		return (long)num3;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	static CRC63()
	{
		ulong num = 3423171839428943059UL;
		CRC63.s_CRC64Table = new ulong[256];
		for (int i = 0; i < 256; i++)
		{
			ulong num2 = 0UL;
			ulong num3 = (ulong)i;
			for (int j = 0; j < 8; j++)
			{
				if (((num2 ^ num3) & 1UL) != 0UL)
				{
					num2 = (num2 >> 1 ^ num);
				}
				else
				{
					num2 >>= 1;
				}
				num3 >>= 1;
			}
			CRC63.s_CRC64Table[i] = num2;
		}
	}
}
