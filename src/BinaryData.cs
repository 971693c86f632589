/*
 * Base for types that serialize themselves. Subclasses write their fields in Export and read them
 * back in the same order in Import, and the helpers run these through an in-memory stream to
 * produce a byte array, restore from one, or copy one instance's state into another.
 */
using System.IO;
using System.Runtime.CompilerServices;

public abstract class BinaryData
{
    public abstract void Import(BinaryReader r);

    public abstract void Export(BinaryWriter w);

    [MethodImpl(MethodImplOptions.NoInlining)]
    public byte[] ToByte()
    {
        using (MemoryStream stream = new MemoryStream())
        using (BinaryWriter w = new BinaryWriter(stream))
        {
            Export(w);
            // Flushing before ToArray makes sure bytes still buffered in the writer reach the
            // stream.
            w.Flush();
            return stream.ToArray();
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void FromByte(byte[] buffer)
    {
        using (MemoryStream stream = new MemoryStream(buffer))
        using (BinaryReader r = new BinaryReader(stream))
        {
            Import(r);
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void CopyTo(BinaryData dst)
    {
        // The copy goes through a full Export and Import, so dst gets exactly what this type
        // writes and nothing else.
        dst.FromByte(ToByte());
    }
}
