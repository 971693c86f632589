/*
 * Runs research for the current tech from the mecha: each tick it uploads hashes, paying for them
 * with the mecha's core energy and with item points bought from the player's package. itemPoints
 * buffers those points per item between ticks. GameTick uses both mecha and player, so both must
 * be set first. Only a version number is saved, so no lab state carries across a save.
 */
using System;
using System.IO;
using System.Runtime.CompilerServices;

[Serializable]
public class MechaLab
{
    private Player playerInstance;

    private Mecha mechaInstance;

    /// <summary>
    /// Points per item id: PayItemPoints adds kPointPerItem for each package item taken and
    /// subtracts what the hashes use.
    /// </summary>
    public ItemBundle itemPoints;

    public GameHistoryData gameHistory;

    public Player player
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get { return playerInstance; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        set { playerInstance = value; }
    }

    public Mecha mecha
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get { return mechaInstance; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        set { mechaInstance = value; }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void Init(Mecha _mecha)
    {
        mecha = _mecha;
        itemPoints.Clear();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void Free()
    {
        player = null;
        mecha = null;
        itemPoints.Clear();
    }

    /// <summary>
    /// Does nothing when no tech is current or its id is not in the tech table; a tech at level 0
    /// skips ManageSupply.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void AutoManage()
    {
        if (gameHistory.currentTech == 0 || !LDB.techs.Exist(gameHistory.currentTech))
        {
            return;
        }
        TechProto techProto = LDB.techs.Select(gameHistory.currentTech);
        if (techProto != null && techProto.Level != 0)
        {
            ManageSupply(techProto);
        }
        ManageTakeback();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void ManageSupply(TechProto techProto)
    {
        itemPoints.Clear();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void ManageTakeback()
    {
        itemPoints.Clear();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void GameTick(long time, float deltaTime)
    {
        Profile.Begin("MechaLab.GameTick");
        int techId = gameHistory.currentTech;
        TechProto techProto = LDB.techs.Select(techId);
        TechState techState;
        if (techProto != null && gameHistory.techStates.TryGetValue(techId, out techState) && !techState.unlocked)
        {
            // The hashes of this tick at the research speed, each paid with the core's energy and the tech's item points.
            long hash = Math.Min((long)gameHistory.techSpeed, techState.hashNeeded - techState.hashUploaded);
            // Example: techSpeed 5 with 98 of 100 hashes uploaded gives 2 hashes. The energy check
            // runs before PayItemPoints, so no items are bought when the core lacks energy.
            double energy = mecha.researchPower * hash;
            if (hash > 0 && mecha.coreEnergy >= energy && PayItemPoints(techProto, hash * techState.uPointPerHash))
            {
                mecha.coreEnergy -= energy;
                gameHistory.AddTechHash(techId, techState, hash);
            }
        }
        Profile.End();
    }

    // Takes the points of the tech's items for that many hashes from the lab, which turns an item of the player's
    // package into kPointPerItem points when it has too few; nothing is taken when an item is missing.
    [MethodImpl(MethodImplOptions.NoInlining)]
    public bool PayItemPoints(TechProto techProto, long hash)
    {
        // Each item is topped up one package item at a time until its points cover ItemPoints
        // times hash, and only then is every item's share deducted; when the package runs out
        // partway, points already bought stay in itemPoints for later ticks.
        for (int i = 0; i < techProto.Items.Length; i++)
        {
            int itemId = techProto.Items[i];
            while (itemPoints.GetCount(itemId) < techProto.ItemPoints[i] * hash)
            {
                int inc;
                if (player.package.TakeItem(itemId, 1, out inc) < 1)
                {
                    return false;
                }
                itemPoints.Alter(itemId, TechProto.kPointPerItem);
            }
        }
        for (int i = 0; i < techProto.Items.Length; i++)
        {
            itemPoints.Alter(techProto.Items[i], (int)(-techProto.ItemPoints[i] * hash));
        }
        return true;
    }

    /// <summary>
    /// Writes only a version of 0, which Import reads back so the stream stays aligned.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void Export(BinaryWriter w)
    {
        w.Write(0);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void Import(BinaryReader r)
    {
        try
        {
            int num = r.ReadInt32();
        }
        catch (Exception ex)
        {
            Log.Warning($"{nameof(MechaLab)}.{nameof(Import)}();");
            Log.Warning(ex);
        }
    }
}
