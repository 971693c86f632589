/*
 * Holds a blueprint's custom reform colors and its reform rectangles, and reads and writes them in
 * one binary layout: a color mask, 16 color words, a rect count, then each rect. Import and Export
 * follow the same order, so a change to one must be made in the other.
 */
using System.IO;
using System.Runtime.CompilerServices;
public class BPReformData {
  public BPReformRect[] rects;
  public uint customReformColorMask;
  public uint[] customReformColors;
  public const int kCustomReformColorCount = 16;
  public const int kMaxReformCount = 2930400;
  public int reformCount {
    [MethodImpl(MethodImplOptions.NoInlining)]
    get {
      // Sums the cells of every rect, each adding its w × h.
      int num = 0;
      BPReformRect[] array = rects;
      foreach (BPReformRect bPReformRect in array) {
        num += bPReformRect.count;
      }

      return num;
    }
  }

  [MethodImpl(MethodImplOptions.NoInlining)]
  public void Import(BinaryReader r) {
    customReformColorMask = r.ReadUInt32();
    customReformColors = new uint[kCustomReformColorCount];
    for (int j = 0; j < kCustomReformColorCount; j++) {
      customReformColors[j] = r.ReadUInt32();
    }

    int rectCount = r.ReadInt32();
    // A negative or oversized count throws InvalidDataException before any rect array is
    // allocated.
    if (rectCount < 0 || rectCount > kMaxReformCount) {
      throw new InvalidDataException($"reform rect count out of range: {rectCount}");
    }

    BPReformRect[] array = new BPReformRect[rectCount];
    for (int i = 0; i < array.Length; i++) {
      array[i] = default;
      array[i].Import(r);
    }

    rects = array;
  }

  [MethodImpl(MethodImplOptions.NoInlining)]
  public void Export(BinaryWriter w) {
    w.Write(customReformColorMask);
    for (int j = 0; j < kCustomReformColorCount; j++) {
      w.Write(customReformColors[j]);
    }

    w.Write(rects.Length);
    for (int i = 0; i < rects.Length; i++) {
      BPReformRect bPReformRect = rects[i];
      bPReformRect.Export(w);
    }
  }

  [MethodImpl(MethodImplOptions.NoInlining)]
  public void Free() {
    customReformColors = null;
    rects = null;
  }
}
