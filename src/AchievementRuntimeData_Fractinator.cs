/*
 * Saved data for a fractionator achievement: a sample buffer, a nine-slot fix array, a progress
 * value and a factory count. Import reads the fields in exactly the order Export writes them, and
 * each array is preceded by its length.
 */
using System.IO;
using System.Runtime.CompilerServices;

public class AchievementRuntimeData_Fractinator : AchievementRuntimeData
{
    public const int MAX_SAMP_COUNT = 600;

    public int capacity;
    public int factoryCount;

    public long[] heavyHydSamp;
    public long[] productFix;
    public long progress;

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void SetSampCapacity(int cap)
    {
        // capacity keeps the requested value, even 0, while a zero request allocates
        // MAX_SAMP_COUNT slots; SetSampCapacity(0) stores capacity 0 with a 600-slot buffer.
        capacity = cap;
        if (cap == 0)
        {
            cap = MAX_SAMP_COUNT;
        }
        heavyHydSamp = new long[cap];
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void Init(int _id)
    {
        base.Init(_id);
        Clear();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void Clear()
    {
        factoryCount = 0;
        progress = 0;
        // Clear does not touch heavyHydSamp, so SetSampCapacity or Import must create it before
        // Export reads its length.
        productFix = new long[9];
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void Free()
    {
        id = -1;
        factoryCount = 0;
        heavyHydSamp = null;
        productFix = null;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void Export(BinaryWriter w)
    {
        // Both arrays must be non-null here. The base writes nothing, so the id is not saved.
        base.Export(w);
        w.Write(factoryCount);
        w.Write(progress);
        w.Write(capacity);
        w.Write(heavyHydSamp.Length);

        for (int i = 0; i < heavyHydSamp.Length; i++)
        {
            w.Write(heavyHydSamp[i]);
        }

        w.Write(productFix.Length);

        for (int i = 0; i < productFix.Length; i++)
        {
            w.Write(productFix[i]);
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void Import(BinaryReader r)
    {
        // Both arrays are replaced with new ones sized from the stream; a 0 length gives an empty
        // array.
        factoryCount = r.ReadInt32();
        progress = r.ReadInt64();
        capacity = r.ReadInt32();
        int comCount = r.ReadInt32();

        heavyHydSamp = new long[comCount];
        for (int i = 0; i < heavyHydSamp.Length; i++)
        {
            heavyHydSamp[i] = r.ReadInt64();
        }

        int readCount = r.ReadInt32();
        productFix = new long[readCount];

        for (int i = 0; i < productFix.Length; i++)
        {
            productFix[i] = r.ReadInt64();
        }
    }
}
