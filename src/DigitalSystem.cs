/*
 * Keeps one planet's speaker components in a hand-managed array with a stack of free ids, and its
 * extra-info and marker components in object pools. New and Remove calls take and release slots.
 * The tick methods walk the live speakers and refresh the pools' picking. Export and Import save
 * and rebuild the speaker array and free stack in a fixed order. Speaker ids start at 1, and a
 * slot whose id is 0 is treated as free.
 */
using System;
using System.IO;
using System.Runtime.CompilerServices;

public class DigitalSystem
{
    public PlanetData planet;
    public PlanetFactory factory;
    public CargoTraffic traffic;
    public SpeakerComponent[] speakerPool;
    public int speakerCursor;
    public int speakerCapacity;
    public int[] speakerRecycle;
    public int speakerRecycleCursor;
    public ObjectPool<ExtraInfoComponent> extraInfoes;
    public ObjectPool<MarkerComponent> markers;
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void Free()
    {
        extraInfoes.Free(); extraInfoes = null;
        markers.Free(); markers = null;
    }
    /// <summary>
    /// Counts every slot handed out since the pool began, recycled ones included, because the
    /// cursor starts at 1.
    /// </summary>
    public int speakerCount { [MethodImpl(MethodImplOptions.NoInlining)] get => speakerCursor - 1; }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void SetSpeakerCapacity(int newCapacity)
    {
        speakerCapacity = newCapacity;
        // The first call allocates the array and starts ids at 1; later calls keep the existing
        // slots and throw rather than cut below the cursor.
        if (speakerPool == null)
        {
            speakerPool = new SpeakerComponent[newCapacity];
            speakerRecycle = new int[newCapacity];
            speakerCursor = 1;
        }
        else
        {
            if (speakerCursor > newCapacity)
                throw new Exception("speaker cursor > newcapacity");
            Array.Resize(ref speakerPool, newCapacity);
            Array.Resize(ref speakerRecycle, newCapacity);
        }
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public int NewSpeakerComponent(int entityId)
    {
        int result;
        // Recycled ids are reused last-in first-out before the cursor advances.
        if (this.speakerRecycleCursor > 0)
        {
            int[] array = this.speakerRecycle;
            int num = this.speakerRecycleCursor - 1;
            this.speakerRecycleCursor = num;
            result = array[num];
            this.speakerPool[result].id = result;
            this.speakerPool[result].entityId = entityId;
        }
        else
        {
            if (this.speakerCursor == this.speakerCapacity)
            {
                // Grows to the larger of 65536 and double the current length, so 1000 becomes
                // 65536 and 40000 becomes 80000.
                Array.Resize(ref this.speakerPool, Math.Max(65536, this.speakerPool.Length * 2));
                Array.Resize(ref this.speakerRecycle, this.speakerPool.Length);
                this.speakerCapacity = this.speakerPool.Length;
            }
            SpeakerComponent[] array2 = this.speakerPool;
            int num = this.speakerCursor;
            array2[num].id = num;
            this.speakerPool[num].entityId = entityId;
            result = this.speakerCursor++;
            // The construction system counter moves from 2 to 3 only when a fresh slot is taken,
            // not on the recycle path.
            if (this.traffic.gameData.constructionSystem.beltSystemWorkingCount == 2)
            {
                this.traffic.gameData.constructionSystem.beltSystemWorkingCount = 3;
            }
        }
        return result;
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void RemoveSpeakerComponent(int id)
    {
        int[] array = this.speakerRecycle;
        int num = this.speakerRecycleCursor;
        this.speakerRecycleCursor = num + 1;
        array[num] = id;
        // Zeroing id makes both tick loops skip this slot until it is handed out again.
        this.speakerPool[id].id = 0;
        this.speakerPool[id].entityId = 0;
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public int NewExtraInfoComponent(EObjectType _objType, int _objId)
    {
        var result = extraInfoes.Alloc();
        extraInfoes.buffer[result].objType = _objType;
        extraInfoes.buffer[result].objId = _objId;
        return result;
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void RemoveExtraInfoComponent(int id)
    {
        extraInfoes.Dealloc(id);
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public int NewMarkerComponent(int entityId, PrefabDesc desc)
    {
        var result = markers.Alloc();
        markers.buffer[result].entityId = entityId;
        markers.buffer[result].desc = desc;
        return result;
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void RemoveMarkerComponent(int id)
    {
        markers.Dealloc(id);
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void ParallelGameTickBeforePower(long time, int _usedThreadCnt, int _curThreadIdx, int _minimumMissionCnt)
    {
        for (var i = 1; i < speakerCursor; i++)
        {
            // Slots are split round-robin by index; with 4 threads, thread 1 ticks slots 1, 5, 9
            // and so on.
            if (i % _usedThreadCnt == _curThreadIdx)
            {
                ref var speaker = ref speakerPool[i];
                if (speaker.id == i)
                {
                    speaker.GameTick(planet, time);
                }
            }
        }
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void GameTickBeforePower(long time)
    {
        for (var i = 1; i < speakerCursor; i++)
        {
            ref var speaker = ref speakerPool[i];
            if (speaker.id == i)
            {
                speaker.GameTick(planet, time);
            }
        }
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void GameTick(bool isActive)
    {
        extraInfoes.UpdatePicking();
        markers.UpdatePicking();
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void Export(BinaryWriter w)
    {
        // Layout is a leading int, the cursor, the free-stack count, speakers 1 to cursor-1, then
        // the free ids, and Import reads back in exactly this order. Extra-info and marker pools
        // are not written here.
        w.Write(0);
        w.Write(speakerCursor);
        w.Write(speakerRecycleCursor);
        for (var i = 1; i < speakerCursor; i++)
        {
            speakerPool[i].Export(w);
        }
        for (var i = 0; i < speakerRecycleCursor; i++)
        {
            w.Write(speakerRecycle[i]);
        }
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void Import(BinaryReader r)
    {
        r.ReadInt32();
        speakerCursor = r.ReadInt32();
        speakerRecycleCursor = r.ReadInt32();
        // Capacity is at least 32768 and doubles until it covers both counts, so a cursor of 40000
        // gives 65536.
        if (speakerCapacity < 32768)
        {
            speakerCapacity = 32768;
        }
        while (speakerCapacity < speakerCursor)
        {
            speakerCapacity *= 2;
        }
        while (speakerCapacity < speakerRecycleCursor)
        {
            speakerCapacity *= 2;
        }
        speakerPool = new SpeakerComponent[speakerCapacity];
        speakerRecycle = new int[speakerCapacity];
        for (var i = 1; i < speakerCursor; i++)
        {
            ref var data = ref speakerPool[i];
            data.Import(r);
            // The traffic reference is attached to each speaker after it is read.
            data.traffic = traffic;
        }
        for (var i = 0; i < speakerRecycleCursor; i++)
        {
            speakerRecycle[i] = r.ReadInt32();
        }
    }
    /// <summary>
    /// A marker's level and colour, as the inspector's level combo and colour button give them.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void UpdateMarkerLevelAndColor(int markerId, int level, int color)
    {
        MarkerComponent marker = markers.buffer[markerId];
        marker.level = (EMarkerLevel)level;
        marker.color = (byte)color;
    }
    /// <summary>
    /// A marker's height (the height of its note) and power.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void SetMarkerInfo(int markerId, float height, float power)
    {
        MarkerComponent marker = markers.buffer[markerId];
        marker.height = height;
        marker.power = power;
    }
    /// <summary>
    /// A marker's header or tags as the marker keeps them: one line (a line break is a space).
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public string ConvertWords(string text)
    {
        return (text ?? "").Replace("\r\n", " ").Replace('\n', ' ').Replace('\r', ' ');
    }
    /// <summary>
    /// The marker changed: the control panel records it, as the marker inspector's changes.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void SendUpdateMarker(int markerId)
    {
        UIRoot.instance.uiGame.controlPanelWindow.RecordMarkerChange(this.planet.id, markerId);
    }
}
