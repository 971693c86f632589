/*
 * Keeps kill counts in a pool sized from the space sector's kTankCapacity, plus a 20-entry
 * register filled per tick. AfterTick adds the register entries into the first 20 pool entries.
 * Export and Import write and read both arrays in a length-prefixed binary block, and Import
 * rebuilds the arrays through Free and Init before reading.
 */
using System.IO;
using System.Runtime.CompilerServices;

public class AstroKillStat
{
	public KillStat[] killStatPool;

	public int[] killRegister;

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Init()
	{
		GameData cold = GameMain.data;
		killStatPool = new KillStat[cold.spaceSector.kTankCapacity];
		for (int i = 0; i < killStatPool.Length; i++)
		{
			killStatPool[i] = new KillStat();
		}
		killRegister = new int[20];
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Free()
	{
		killStatPool = null;
		killRegister = null;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void InitRegister()
	{
		for (int i = 0; i < 20; i++)
		{
			killRegister[i] = 0;
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void ClearRegister()
	{
		for (int i = 0; i < 20; i++)
		{
			killRegister[i] = 0;
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Export(Stream s, BinaryWriter w)
	{
		w.Write(0);
		w.Write(20);
		// The int written here is a placeholder. After the body, it is overwritten with the byte
		// count from just past it to the end, minus 8, and the stream then returns to the end.
		long position = w.BaseStream.Position;
		w.Write(0);
		w.Write(1088490496);
		for (int i = 0; i < 1088; i++)
		{
			w.Write(killStatPool[i].killNumber);
		}
		w.Write(20);
		for (int j = 0; j < 20; j++)
		{
			w.Write(killRegister[j]);
		}
		long position2 = w.BaseStream.Position;
		int num = (int)(position2 - position - 8);
		w.Write(0);
		w.Write(0);
		w.BaseStream.Seek(position, SeekOrigin.Begin);
		w.Write(num);
		w.BaseStream.Seek(position2, SeekOrigin.Begin);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Import(Stream s, BinaryReader r)
	{
		r.ReadInt32();
		int num = r.ReadInt32();
		r.ReadInt32();
		r.ReadInt32();
		Free();
		Init();
		// Reads at most 1088 counts. A count of 1100 reads 1088 and skips 12, while a count of
		// 1000 reads 1000 and resets the last 88 entries.
		int num2 = ((1088 < num) ? 1088 : num);
		for (int i = 0; i < num2; i++)
		{
			int delta = r.ReadInt32();
			killStatPool[i].AddKillNumber(delta);
		}
		if (num > 1088)
		{
			for (int j = 1088; j < num; j++)
			{
				r.ReadInt32();
			}
		}
		if (num < 1088)
		{
			for (int k = num; k < 1088; k++)
			{
				killStatPool[k].Reset();
			}
		}
		int num3 = r.ReadInt32();
		// The register count is clamped the same way to 20, and any entries it does not cover are
		// zeroed.
		int num4 = ((num3 < 20) ? num3 : 20);
		for (int l = 0; l < num4; l++)
		{
			killRegister[l] = r.ReadInt32();
		}
		if (num3 > 20)
		{
			for (int m = 20; m < num3; m++)
			{
				r.ReadInt32();
			}
		}
		if (num3 < 20)
		{
			for (int n = num3; n < 20; n++)
			{
				killRegister[n] = 0;
			}
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void PrepareTick()
	{
		ClearRegister();
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void AfterTick()
	{
		for (int i = 0; i < 20; i++)
		{
			killStatPool[i].AddKillNumber(killRegister[i]);
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void GameTick(long time)
	{
		AfterTick();
		PrepareTick();
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void ComputeTheMiddleLevel(int level)
	{
	}
}
