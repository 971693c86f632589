using System;
using System.IO;
using System.Runtime.CompilerServices;

[Serializable]
public class MechaLab
{
    private Player playerInstance;

    private Mecha mechaInstance;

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
        Profile.End();
    }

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
