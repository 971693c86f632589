/*
 * A value-type pair of a skill number and its kind, set by one constructor.
 */
using System.Runtime.CompilerServices;

public struct SKILLID
{
    public int id;

    public ESkillType type;

    [MethodImpl(MethodImplOptions.NoInlining)]
    public SKILLID(int _id, ESkillType _type)
    {
        id = _id;
        type = _type;
    }
}
