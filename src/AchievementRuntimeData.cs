/*
 * Base for saved per-achievement data. Init stores the id, while Free, Export, Import and Clear do
 * nothing here, so subclasses add fields and must read them back in the order they write them.
 */
using System.IO;
using System.Runtime.CompilerServices;

public class AchievementRuntimeData
{
    public int id;

    [MethodImpl(MethodImplOptions.NoInlining)]
    public virtual void Init(int _id)
    {
        id = _id;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public virtual void Free()
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public virtual void Export(BinaryWriter w)
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public virtual void Import(BinaryReader r) 
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public virtual void Clear()
    {

    }
}
