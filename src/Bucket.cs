/*
 * Hands out integer slots in objectIdTypes, each holding an object id shifted left 4 bits plus a
 * 4-bit type. New slots come from objectCursor, which starts at 1 so that slot 0 stays reserved.
 * Freed slots are pushed onto the objectRecycle stack, and AddObject reuses them last-in
 * first-out. Init must run before AddObject or RemoveObject, and Export and Import carry both
 * cursors, the used slots and the recycle stack.
 */
using System.IO;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.Assertions;
public class Bucket {
  public int[] objectIdTypes;
  public int objectCursor;
  public int objectCapacity;
  public int[] objectRecycle;
  public int objectRecycleCursor;
  [MethodImpl(MethodImplOptions.NoInlining)]
  public void Init() {
    Assert.IsNull(objectIdTypes);
    Assert.IsNull(objectRecycle);
    objectIdTypes = new int[6400];
    Utils.SetArrayZero(objectIdTypes);
    objectRecycle = new int[6400];
    Utils.SetArrayZero(objectRecycle);
    objectCursor = 1;
    objectRecycleCursor = 0;
    objectCapacity = 6400;
  }

  [MethodImpl(MethodImplOptions.NoInlining)]
  public void Free() {
    objectIdTypes = null;
    objectRecycle = null;
    objectCursor = 0;
    objectRecycleCursor = 0;
  }

  [MethodImpl(MethodImplOptions.NoInlining)]
  public void SetObjectCapacity(int newCapacity) {
    // Capacity only grows: a request for the same or a smaller size returns without change. The
    // cursors are reset only when no array existed before.
    if (objectCapacity >= newCapacity) {
      return;
    }

    objectCapacity = newCapacity;
    bool flag = objectIdTypes == null;
    if (objectIdTypes != null) {
      int[] array = objectIdTypes;
      objectIdTypes = new int[newCapacity];
      Utils.SetArraySafe(objectIdTypes, array);
    }
    else {
      objectIdTypes = new int[newCapacity];
    }

    if (flag) {
      objectCursor = 1;
      objectRecycleCursor = 0;
    }
  }

  [MethodImpl(MethodImplOptions.NoInlining)]
  public int AddObject(int objId, EObjectType type) {
    int num;
    if (objectRecycleCursor > 0) {
      num = objectRecycle[objectRecycleCursor - 1];
      objectRecycleCursor--;
    }
    else {
      num = objectCursor;
      // The check comes before the cursor advances: with capacity 6400 and cursor 6400, slot 6400
      // needs a larger array, so capacity doubles to 12800.
      if (objectCursor >= objectCapacity) {
        SetObjectCapacity(objectCapacity * 2);
      }

      objectCursor++;
    }

    // objId 7 with type 3 packs to 7·16 + 3 = 115. A type above 15 loses its high bits, and an id
    // above 2^27 − 1 overflows the shift.
    objectIdTypes[num] = (objId << 4) + ((int)type & 0xF);
    return num;
  }

  [MethodImpl(MethodImplOptions.NoInlining)]
  public void RemoveObject(int index) {
    // Index 0 and out-of-range indices only log a warning; nothing is freed.
    if (objectCursor <= 0 || 0 >= index || index >= objectCapacity) {
      Debug.LogWarning($"objectCursor {objectCursor}, index {index}, objectCapacity {objectCapacity}");
    }
    else {
      objectIdTypes[index] = 0;
      if (objectRecycleCursor == objectRecycle.Length) {
        int[] array = objectRecycle;
        objectRecycle = new int[array.Length * 2];
        array.CopyTo(objectRecycle, 0);
      }

      objectRecycle[objectRecycleCursor] = index;
      objectRecycleCursor++;
    }
  }

  [MethodImpl(MethodImplOptions.NoInlining)]
  public void Export(BinaryWriter w) {
    // A version marker of 3 comes first, then the three counters, then slots 1 through
    // objectCursor − 1, then the recycle stack.
    w.Write(3);
    w.Write(objectCursor);
    w.Write(objectCapacity);
    w.Write(objectRecycleCursor);
    for (int i = 1; i < objectCursor; i++) {
      w.Write(objectIdTypes[i]);
    }

    for (int j = 0; j < objectRecycleCursor; j++) {
      w.Write(objectRecycle[j]);
    }
  }

  [MethodImpl(MethodImplOptions.NoInlining)]
  public void Import(BinaryReader r) {
    int num = r.ReadInt32();
    int cursor = r.ReadInt32();
    int newCapacity = r.ReadInt32();
    SetObjectCapacity(newCapacity);
    objectCursor = cursor;
    objectRecycleCursor = r.ReadInt32();
    for (int i = 1; i < objectCursor; i++) {
      objectIdTypes[i] = r.ReadInt32();
    }

    if (objectRecycle == null || objectRecycle.Length < objectRecycleCursor) {
      objectRecycle = new int[Mathf.Max(objectRecycleCursor, 6400)];
    }

    for (int j = 0; j < objectRecycleCursor; j++) {
      objectRecycle[j] = r.ReadInt32();
    }

    // For version 1 data, both cursors advance by one after reading.
    if (num == 1) {
      objectCursor++;
      objectRecycleCursor++;
    }
  }
}
