/*
 * One reform rectangle: a corner position, a byte width and height, a data byte and an area index,
 * stored as six bytes. The area index is written as a code from 30 to 35 that maps to index 5 down
 * to 0, so code = 35 − areaIndex.
 */
using System.IO;
using System.Runtime.CompilerServices;
using UnityEngine;
public struct BPReformRect {
  public short x;
  public short y;
  public byte w;
  public byte h;
  public byte data;
  public byte areaIndex;
  public int count {
    [MethodImpl(MethodImplOptions.NoInlining)]
    get {
      return w * h;
    }
  }

  [MethodImpl(MethodImplOptions.NoInlining)]
  public void Import(BinaryReader reader) {
    // Each position value is read as one byte, so x and y come back in 0..255, and Export
    // truncates them to a byte.
    x = reader.ReadByte();
    y = reader.ReadByte();
    // If the stream ends after the position, the rect keeps zero size, so its count is 0, and the
    // rest of its bytes are not read.
    if (reader.BaseStream.Position == reader.BaseStream.Length) {
      Debug.LogWarning("stream read error.");
      w = 0;
      h = 0;
      return;
    }

    w = reader.ReadByte();
    h = reader.ReadByte();
    byte b = reader.ReadByte();
    data = reader.ReadByte();
    switch (b) {
      case 30:
        areaIndex = 5;
        break;
      case 31:
        areaIndex = 4;
        break;
      case 32:
        areaIndex = 3;
        break;
      case 33:
        areaIndex = 2;
        break;
      case 34:
        areaIndex = 1;
        break;
      case 35:
        areaIndex = 0;
        break;
      default:
        // An unknown code only logs a warning, and areaIndex keeps the value the struct already
        // held.
        Debug.LogWarning($"areaIndex error: 0x{b:X}");
        break;
    }
  }

  [MethodImpl(MethodImplOptions.NoInlining)]
  public void Export(BinaryWriter writer) {
    writer.Write((byte)x);
    writer.Write((byte)y);
    writer.Write(w);
    writer.Write(h);
    switch (areaIndex) {
      case 5:
        writer.Write((byte)30);
        break;
      case 4:
        writer.Write((byte)31);
        break;
      case 3:
        writer.Write((byte)32);
        break;
      case 2:
        writer.Write((byte)33);
        break;
      case 1:
        writer.Write((byte)34);
        break;
      case 0:
        writer.Write((byte)35);
        break;
      default:
        Debug.LogWarning($"areaIndex error: 0x{areaIndex:X}");
        break;
    }

    writer.Write(data);
  }
}
