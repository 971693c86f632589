/*
 * Tracks one queued crafting job: its recipe, the runs left, how much of each ingredient has been
 * served against its need, and how much of each product has been made. The forge's tick advances
 * tick while itemEnough holds and calls Produce when a run ends. Export and Import share a
 * versioned binary record whose field order must match.
 */
using System;
using System.IO;
using System.Runtime.CompilerServices;
using UnityEngine;

[Serializable]
public partial class ForgeTask
{
    public int recipeId;

    public int count;

    public int tick;

    public int tickSpend;

    /// <summary>
    /// Parallel to itemCounts and served, entry by entry; itemCounts already holds the need for all
    /// runs, not for one.
    /// </summary>
    public int[] itemIds;

    public int[] itemCounts;

    public int[] served;

    /// <summary>
    /// Parallel to productCounts and produced; all three stay null for a recipe without results.
    /// </summary>
    public int[] productIds;

    public int[] productCounts;

    public int[] produced;

    public int parentTaskIndex = -1;

    [NonSerialized]
    public RecipeProto recipeProto;

    /// <summary>
    /// How far the current run is, in percent.
    /// </summary>
    public byte progress;

    /// <summary>
    /// The runs still to make; Produce takes one off.
    /// </summary>
    public int countDown;

    /// <summary>
    /// True only when each served amount reaches its need, and true when there are no ingredients;
    /// itemCounts {4} with served {3} gives false.
    /// </summary>
    public bool itemEnough
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
            for (int i = 0; i < itemIds.Length; i++)
            {
                if (served[i] < itemCounts[i])
                {
                    return false;
                }
            }
            return true;
        }
    }

    /// <summary>
    /// False once any product's produced amount reaches its target, as with productCounts {3} and
    /// produced {3}; true while all of them are below it.
    /// </summary>
    public bool productEmpty
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
            for (int i = 0; i < productCounts.Length; i++)
            {
                if (produced[i] >= productCounts[i])
                {
                    return false;
                }
            }
            return true;
        }
    }

    /// <summary>
    /// Ends one run: tick restarts and countDown drops; when there are products, one set of
    /// productCounts is added to produced and served is zeroed, so the next run must be fed again.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void Produce()
    {
        tick = 0;
        countDown--;
        if (productIds == null)
        {
            return;
        }

        for (int i = 0; i < productIds.Length; i++)
        {
            produced[i] += productCounts[i];
        }
        Array.Clear(served, 0, served.Length);
        if (countDown > 0)
        {
            tickSpend = 0;
        }
    }

    /// <summary>
    /// served is not written; Import rebuilds it zeroed.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void Export(BinaryWriter w)
    {
        w.Write(1);
        w.Write(recipeId);
        w.Write(count);
        w.Write(tick);
        w.Write(tickSpend);
        w.Write(itemIds.Length);
        for (int i = 0; i < itemIds.Length; i++)
        {
            w.Write(itemIds[i]);
            w.Write(itemCounts[i]);
        }
        if (productIds != null)
        {
            w.Write(productIds.Length);
            for (int i = 0; i < productIds.Length; i++)
            {
                w.Write(productIds[i]);
                w.Write(productCounts[i]);
                w.Write(produced[i]);
            }
        }
        else
        {
            w.Write(0);
        }
        w.Write(parentTaskIndex);
        w.Write(progress);
        w.Write(countDown);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void Import(BinaryReader r)
    {
        try
        {
            int num = r.ReadInt32();
            if (num < 1)
            {
                return;
            }
            recipeId = r.ReadInt32();
            count = r.ReadInt32();
            tick = r.ReadInt32();
            tickSpend = r.ReadInt32();
            int num2 = r.ReadInt32();
            itemIds = new int[num2];
            itemCounts = new int[num2];
            served = new int[num2];
            for (int i = 0; i < num2; i++)
            {
                itemIds[i] = r.ReadInt32();
                itemCounts[i] = r.ReadInt32();
            }
            // recipeProto is not serialized, so it is looked up again from recipeId.
            recipeProto = LDB.recipes.Select(recipeId);
            productIds = null;
            productCounts = null;
            produced = null;
            int num3 = r.ReadInt32();
            // A count of 0 keeps the product arrays null, matching what Export writes for a job
            // without products.
            if (num3 > 0)
            {
                productIds = new int[num3];
                productCounts = new int[num3];
                produced = new int[num3];
                for (int i = 0; i < num3; i++)
                {
                    productIds[i] = r.ReadInt32();
                    productCounts[i] = r.ReadInt32();
                    produced[i] = r.ReadInt32();
                }
            }
            parentTaskIndex = r.ReadInt32();
            progress = r.ReadByte();
            countDown = r.ReadInt32();
        }
        catch (Exception ex)
        {
            Log.Warning($"{nameof(ForgeTask)}.{nameof(Import)}();");
            Log.Warning(ex);
        }
    }
}
