/*
 * Writes Unity colours and vectors as raw components, and integers in a variable-length byte form.
 * Each writer has a matching reader, which must consume fields in the same order. Color and the
 * vectors use a 4-byte float per component, while Color32 uses one byte per channel. In the
 * flexible integer forms, bit 7 of each byte flags that more bytes follow, so small values take
 * one byte.
 */
using System.IO;
using UnityEngine;
using System.Runtime.CompilerServices;
public static class IOHelper
{
    
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void ExportColor(System.IO.BinaryWriter w, UnityEngine.Color data)
    {
        w.Write(data.r);
        w.Write(data.g);
        w.Write(data.b);
        w.Write(data.a);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void ExportColor32(System.IO.BinaryWriter w, UnityEngine.Color32 data)
    {
        w.Write(data.r);
        w.Write(data.g);
        w.Write(data.b);
        w.Write(data.a);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void ExportVector2(System.IO.BinaryWriter w, UnityEngine.Vector2 data)
    {
        w.Write(data.x);
        w.Write(data.y);
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void ExportVector3(System.IO.BinaryWriter w, UnityEngine.Vector3 data)
    {
        w.Write(data.x);
        w.Write(data.y);
        w.Write(data.z);
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void ExportVector4(System.IO.BinaryWriter w, UnityEngine.Vector4 data)
    {
        w.Write(data.x);
        w.Write(data.y);
        w.Write(data.z);
        w.Write(data.w);
    }

    
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void WriteFlexibleInt(this BinaryWriter w, int num)
    {
        // Each continuation byte carries 6 low bits with bit 7 set, and the arithmetic shift keeps
        // the sign. The last byte holds 7 bits, with the sign in bit 6. So 100 is written as 164
        // then 1, and -100 as 156 then 126.
        while (num < -64 || num > 63)
        {
            w.Write((byte)(num & 0x3f | 0x80));
            num >>= 6;
        }
        w.Write((byte)(num & 0x7f));
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void WriteFlexibleUInt(this BinaryWriter w, uint num)
    {
        // Seven bits per byte, low bits first: 300 is written as 172 then 2.
        while (num > 0x7f)
        {
            w.Write((byte)(num & 0x7f | 0x80));
            num >>= 7;
        }
        w.Write((byte)num);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static UnityEngine.Color ImportColor(System.IO.BinaryReader r)
    {
        UnityEngine.Color result;
        // Reads the components in the order ExportColor writes them.
        result.r = r.ReadSingle();
        result.g = r.ReadSingle();
        result.b = r.ReadSingle();
        result.a = r.ReadSingle();
        return result;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static UnityEngine.Color32 ImportColor32(System.IO.BinaryReader r)
    {
        Color32 result = default(Color32);
        result.r = r.ReadByte();
        result.g = r.ReadByte();
        result.b = r.ReadByte();
        result.a = r.ReadByte();
        return result;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static UnityEngine.Vector2 ImportVector2(System.IO.BinaryReader r)
    {
        Vector2 result = default(Vector2);
        result.x = r.ReadSingle();
        result.y = r.ReadSingle();
        return result;
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static UnityEngine.Vector3 ImportVector3(System.IO.BinaryReader r)
    {
        UnityEngine.Vector3 result;
        result.x = r.ReadSingle();
        result.y = r.ReadSingle();
        result.z = r.ReadSingle();
        return result;
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static UnityEngine.Vector4 ImportVector4(System.IO.BinaryReader r)
    {
        UnityEngine.Vector4 result;
        result.x = r.ReadSingle();
        result.y = r.ReadSingle();
        result.z = r.ReadSingle();
        result.w = r.ReadSingle();
        return result;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static int ReadFlexibleInt(this BinaryReader r)
    {
        int num = 0;
        int num2;
        for (num2 = 0; num2 <= 54; num2 += 6)
        {
            int num3 = r.ReadByte();
            // The shift pair sign-extends the byte's low 7 bits: 156 gives 28 and 126 gives -2,
            // which is shifted by 6 and ORed to restore -100. A continuation byte has bit 6 clear,
            // so it adds a positive chunk.
            num |= (sbyte)(byte)(num3 << 1) >> 1 << num2;
            if (num3 <= 127)
            {
                return num;
            }
        }
        return num | r.ReadByte() << num2;
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static uint ReadFlexibleUInt(this BinaryReader r)
    {
        uint result;
        int i;
        int num;
        // Reads at most seven bytes. If every byte carries the continuation bit, the bits gathered
        // so far are returned.
        for (i = 0, result = 0u; i < 49; i += 7)
        {
            num = r.ReadByte();
            result |= (uint)(num & 0x7F) << i;
            if (num <= 127)
            {
                return result;
            }
        }
        return result;
    }
}
