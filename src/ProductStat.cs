/*
 * Per-item statistics record: a large count buffer with cursors and totals, reference speeds,
 * production and consumption counts, and storage figures that include a detailed storage
 * breakdown. The field initializers create count, cursor and total, but only Init creates the
 * 32-entry detailed array, so Init must run before Export or Import. Export writes counts,
 * cursors, totals, speeds, the two counts, export then import storage, and finally the detailed
 * array with its length first; Import reads back in the same order.
 */
using System.IO;
using System.Runtime.CompilerServices;

public class ProductStat
{
	public int[] count = new int[4601];

	public int[] cursor = new int[8];

	public long[] total = new long[8];

	public int itemId;

	public float refProductSpeed;

	public float refConsumeSpeed;

	public int productionCount;

	public int consumptionCount;

	public long storageCount;

	public long trashCount;

	public long importStorageCount;

	public long exportStorageCount;

	public long[] detailedStorageCounts;

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Init(int _itemId)
	{
		itemId = _itemId;
		detailedStorageCounts = new long[32];
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Init(bool import)
	{
		detailedStorageCounts = new long[32];
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Free()
	{
		count = null;
		cursor = null;
		total = null;
		detailedStorageCounts = null;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Export(Stream s, BinaryWriter w)
	{
		for (int i = 0; i < 4601; i++)
		{
			w.Write(count[i]);
		}
		for (int j = 0; j < 8; j++)
		{
			w.Write(cursor[j]);
		}
		for (int k = 0; k < 8; k++)
		{
			w.Write(total[k]);
		}
		w.Write(refProductSpeed);
		w.Write(refConsumeSpeed);
		w.Write(productionCount);
		w.Write(consumptionCount);
		// storageCount and trashCount are not written; the storage refresh and trash passes
		// rebuild them at runtime.
		w.Write(exportStorageCount);
		w.Write(importStorageCount);
		w.Write(detailedStorageCounts.Length);
		for (int l = 0; l < detailedStorageCounts.Length; l++)
		{
			w.Write(detailedStorageCounts[l]);
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Import(Stream s, BinaryReader r)
	{
		for (int i = 0; i < 4601; i++)
		{
			count[i] = r.ReadInt32();
		}
		for (int j = 0; j < 8; j++)
		{
			cursor[j] = r.ReadInt32();
		}
		for (int k = 0; k < 8; k++)
		{
			total[k] = r.ReadInt64();
		}
		refProductSpeed = r.ReadSingle();
		refConsumeSpeed = r.ReadSingle();
		productionCount = r.ReadInt32();
		consumptionCount = r.ReadInt32();
		exportStorageCount = r.ReadInt64();
		importStorageCount = r.ReadInt64();
		// The saved length may differ from the current array. Extra saved values are read and
		// dropped so the stream stays aligned, and missing ones leave the existing entries
		// unchanged.
		int detailedCount = r.ReadInt32();
		for (int l = 0; l < detailedCount; l++)
		{
			long value = r.ReadInt64();
			if (l < detailedStorageCounts.Length)
			{
				detailedStorageCounts[l] = value;
			}
		}
	}
}
