/*
 * Two small records: a skill target with a remaining-life counter that saves and loads itself as
 * four ints, and a turret-to-target pairing with a score that prints itself as a brace list.
 */
using System.IO;
using System.Runtime.CompilerServices;

public struct TimedSkillTarget
{
    public int id;
    public int astroId;
    public ETargetType type;
    public int lifeTick;
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void Export(BinaryWriter w)
    {
        w.Write(id);
        w.Write(astroId);
        w.Write((int)type);
        w.Write(lifeTick);
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void Import(BinaryReader r, int localAstroId)
    {
        id = r.ReadInt32();
        // The stored value is offset by localAstroId, so 5 read with a local id of 100 gives 105;
        // Export writes astroId unchanged.
        astroId = r.ReadInt32() + localAstroId;
        type = (ETargetType)r.ReadInt32();
        lifeTick = r.ReadInt32();
    }
}
public struct TurretSearchPair
{
    public int turretId;
    public ESearchType searchType;
    public int searchId;
    public float value;
    [MethodImpl(MethodImplOptions.NoInlining)]
    public TurretSearchPair(int tId, ESearchType sType, int sId, float v)
    {
        turretId = tId;
        searchType = sType;
        searchId = sId;
        value = v;
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public override string ToString()
    {
        // searchType prints as its integer value, giving output such as {3,1,42,0.5}.
        return "{" + turretId + "," + (int)searchType + "," + searchId + "," + value + "}";
    }
}
