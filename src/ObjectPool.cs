/*
 * Keeps growable arrays of pooled items addressed by integer slot ids. Removed ids go onto a
 * stack, and the next Add hands them out again before the array end advances. Each pool grows as
 * capacity*2+2, compacts on Flush, and writes or reads its counters and arrays in one fixed order
 * through Export and Import. VersionedDataPool and VersionedObjectPool also stamp each element
 * with a 7-bit version and its idx; Remove bumps the version and packs it from bit 24 upward in
 * the stored idx. TypeMapping maps runtime types to integer codes and names, and creates instances
 * from a code.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;

//容器算法参考unity的List算法以及Godot的HashMap算法
//https://github.com/godotengine/godot/blob/master/core/variant/dictionary.cpp#L360
//一定要记得泛型where，不支持将具备interface的structure的充当类型使用

#region 持久化数组型
#endregion

public class ObjectPool<T> where T : class, IPoolElement, new()
{
    /// <summary>
    /// Slots 0..cursor-1 are the ids handed out so far, and a slot freed by Remove or SetNull holds
    /// null.
    /// </summary>
    public T[] buffer;              //这里不使用List实现，因为Active与Cursor索引不同
    public int cursor;              //用于索引到当前末尾
    public int capacity;            //lastIndex = capacity - 1
    //回收id容器
    public int[] recycleIds;
    /// <summary>
    /// Number of ids waiting in recycleIds. They are used as a stack, so the most recently removed
    /// id is the first one Add hands back.
    /// </summary>
    public int recycleCursor;
    //锁
    public LockScopeHandle lock_scope_handle = new LockScopeHandle(new SpinLock());
    //相关属性
    public int count { get => cursor - recycleCursor; }
    /// <summary>
    /// Returns the slot as stored, which is null for a removed id, with no range check beyond the
    /// array's own.
    /// </summary>
    public T this[int index] { get => buffer[index]; }

    //开始调用
    public void Reset()
    {
        // Drops both arrays, so the first Add afterwards rebuilds the buffer from capacity 0.
        cursor = 0;
        capacity = 0;
        recycleCursor = 0;
        buffer = null;
        recycleIds = null;
    }

    //主动调用释放,数据使用完毕后请进行释放，释放后相关的数据索引都会失效，请确保不再使用后再进行释放操作
    public void Free()
    {
        Reset();
    }

    /// <summary>
    /// Allocates a fresh array and copies the old buffer (its capacity slots), so newCap must be at
    /// least capacity. Growth from Add goes 0, 2, 6, 14, 30.
    /// </summary>
    public void SetCapacity(int newCap)
    {
        if (newCap == capacity)
            return;

        T[] newBuffer = new T[newCap];
        for (int i = 0; i < capacity; i++)
        {
            newBuffer[i] = buffer[i];
        }
        this.buffer = newBuffer;
        this.capacity = newCap;
    }

    /// <summary>
    /// The id the object receives from Add(T) is not returned, only the object.
    /// </summary>
    public T Add()
    {
        T obj = new T();
        Add(obj);
        return obj;
    }

    //会自动分配id
    public int Add(T obj)
    {
        int idx;
        // Reused ids come first: with recycleIds [3, 7] and recycleCursor 2, this call takes 7 and
        // leaves cursor unchanged.
        if (recycleCursor > 0)
        {
            idx = this.recycleIds[--this.recycleCursor];
            this.buffer[idx] = obj;
        }
        else
        {
            idx = cursor++;
            // Only the append path checks growth, because a recycled id already passed Remove's id
            // < cursor check.
            if (this.buffer == null || idx >= this.capacity)
                this.SetCapacity(this.capacity * 2 + 2);
            this.buffer[idx] = obj;
        }
        return idx;
    }

    /// <summary>
    /// Returns the pool's one shared lock_scope_handle, the same object on every call, together
    /// with the id of a freshly created T.
    /// </summary>
    public LockScopeHandle Add(out int id)
    {
        LockScopeHandle handle = lock_scope_handle;
        id = Add(new T());
        return handle;
    }

    public LockScopeHandle GetScopeLock()
    {
        return lock_scope_handle;
    }

    /// <summary>
    /// A new element in a free slot; gives its id, which the element also holds.
    /// </summary>
    public int Alloc()
    {
        T obj = new T();
        int id = Add(obj);
        obj.ID = id;
        return id;
    }

    // The element's slot is freed for the next Alloc.
    public void Dealloc(int id)
    {
        Remove(id);
    }

    /// <summary>
    /// The elements as the pointer picks them. Picking goes through colliders, which the engine stand-in's
    /// physics queries never hit, so there is nothing to refresh.
    /// </summary>
    public void UpdatePicking()
    {
    }

    /// <summary>
    /// Out-of-range ids are ignored. The recycle stack starts with four entries and doubles when
    /// full (4, 8, 16). The slot is nulled so Flush can drop it. An id removed twice is queued
    /// twice.
    /// </summary>
    public void Remove(int id)
    {
        if (id < 0 || id >= cursor)
            return;
        if (recycleIds == null)
            recycleIds = new int[4] { -1, -1, -1, -1 };
        if (recycleCursor >= recycleIds.Length)
            Array.Resize<int>(ref recycleIds, recycleIds.Length << 1);
        recycleIds[recycleCursor++] = id;
        buffer[id] = null;
    }

    //将对象设置为null保持占位
    public void SetNull(int id)
    {
        // Unlike Remove, the id is not queued, so Add never reuses it and count does not drop.
        // Flush drops the slot only after some Remove has happened.
        if (id < 0 || id >= cursor)
            return;
        buffer[id] = null;
    }

    //折叠Pool，将置空的对象进行折叠消除
    public void Flush()
    {
        // Compaction runs only after at least one Remove.
        if (recycleCursor <= 0)
            return;

        int dstId = 0;
        int srcId = 0;
        // Keeps non-null entries in their original order. For [A, null, B] with cursor 3, B moves
        // to slot 1 and cursor becomes 2, so ids held outside the pool no longer match. Slots past
        // the new cursor keep their old references.
        while (srcId < cursor)
        {
            T srcElement = buffer[srcId];
            if (srcElement == null)
                ++srcId;
            else
                buffer[dstId++] = buffer[srcId++];
        }

        cursor = dstId;
        // Capacity becomes the live count while the array keeps its length, so the next append
        // reallocates; capacity 2 grows to 6.
        capacity = dstId;
        recycleCursor = 0;
    }

    /// <summary>
    /// Writes cursor, capacity, buffer, recycleCursor, then recycleIds (-1 when it does not exist);
    /// Import reads them back in this same order.
    /// </summary>
    public void Export(System.IO.BinaryWriter w)
    {
        w.Write(this.cursor);
        w.Write(this.capacity);
        this.buffer.Export(w);

        w.Write(this.recycleCursor);
        recycleIds.Export(w);
    }

    public void Import(System.IO.BinaryReader r)
    {
        cursor = r.ReadInt32();
        capacity = r.ReadInt32();
        buffer = buffer.Import<T>(r);
        recycleCursor = r.ReadInt32();
        recycleIds = recycleIds.Import(r);
    }
}



//从小到大的存储方式
//开辟大的
//编辑时Sort，运行时只查找

#region 持久化类型
#endregion

public class StatPlanPool
{
    public StatPlan[] buffer;              //这里不使用List实现，因为Active与Cursor索引不同
    public int cursor;              //用于索引到当前末尾
    public int capacity;            //lastIndex = capacity - 1
    //回收id容器
    public int[] recycleIds;
    public int recycleCursor;
    //排序时的Index
    public int[] order;
    public GameData gameData;
    //相关属性
    public int count { get => cursor - recycleCursor; }
    public int size { get => count; }
    public StatPlan this[int index] => buffer[index];

    /// <summary>
    /// Only stores the GameData reference; the pool arrays are untouched.
    /// </summary>
    public void Init(GameData _gameData)
    {
        gameData = _gameData;
    }

    /// <summary>
    /// Binds the pool to the running game's data, when there is one.
    /// </summary>
    public void Init()
    {
        gameData = GameMain.data;
    }

    /// <summary>
    /// The plans by id, the same array as buffer; slot 0 is never handed out by CreateOrFind.
    /// </summary>
    public StatPlan[] pool
    {
        get => buffer ?? Array.Empty<StatPlan>();
    }

    public void PrepareGameTick()
    {
        for (int i = 1; i < cursor; i++)
        {
            StatPlan plan = buffer[i];
            if (plan != null && plan.active)
                plan.ResetStatData();
        }
    }

    public void GameTick()
    {
        for (int i = 1; i < cursor; i++)
        {
            StatPlan plan = buffer[i];
            if (plan != null && plan.active)
                plan.GameTick();
        }
    }

    /// <summary>
    /// Finds the active plan of this type made with the same filters, or makes one from the type
    /// registered for it in StatPlan.typeMapping; null when no plan type is registered for it.
    /// </summary>
    public StatPlan CreateOrFind(EStatPlanType type, int[] filters, out bool isCreated)
    {
        isCreated = false;
        for (int i = 1; i < cursor; i++)
        {
            StatPlan plan = buffer[i];
            if (plan != null && plan.active && plan.type == type && SameFilters(plan.filters, filters))
                return plan;
        }
        StatPlan.EnsureTypeMapping();
        if (!StatPlan.typeMapping.int2type.ContainsKey((int)type))
            return null;
        StatPlan created = StatPlan.typeMapping.CreateInstance((int)type);
        if (cursor == 0)
            Add(null);
        created.type = type;
        created.filters = filters == null ? null : (int[])filters.Clone();
        created.active = true;
        int id = (recycleCursor > 0) ? recycleIds[recycleCursor - 1] : cursor;
        Add(created);
        created.id = id;
        if (gameData != null)
            created.Init(gameData);
        created.name = StatPlan.GetDefaultName(type, (filters != null && filters.Length > 0) ? filters[0] : 0);
        isCreated = true;
        return created;
    }

    private static bool SameFilters(int[] a, int[] b)
    {
        int lenA = a == null ? 0 : a.Length;
        int lenB = b == null ? 0 : b.Length;
        if (lenA != lenB)
            return false;
        for (int i = 0; i < lenA; i++)
        {
            if (a[i] != b[i])
                return false;
        }
        return true;
    }

    public void Free()
    {
        cursor = 0;
        capacity = 0;
        recycleCursor = 0;
        buffer = null;
        recycleIds = null;
    }

    public void SetCapacity(int newCap)
    {
        if (newCap == capacity)
            return;
        // A zero capacity clears the buffer and the recycle state together, so a later Add starts
        // again from capacity 0.
        if (newCap == 0)
        {
            buffer = null;
            capacity = 0;
            this.recycleIds = null;
            this.recycleCursor = 0;
            return;
        }

        StatPlan[] newBuffer = new StatPlan[newCap];
        for (int i = 0; i < capacity; i++)
        {
            newBuffer[i] = buffer[i];
        }
        this.buffer = newBuffer;
        this.capacity = newCap;
    }
    /// <summary>
    /// Picks the slot the same way ObjectPool.Add does, but returns the StatPlan passed in rather
    /// than its slot id.
    /// </summary>
    public StatPlan Add(StatPlan stat)
    {
        int idx;
        if (recycleCursor > 0)
        {
            idx = this.recycleIds[--recycleCursor];
            buffer[idx] = stat;
        }
        else
        {
            idx = cursor++;
            if (buffer == null || idx >= this.capacity)
                this.SetCapacity(this.capacity * 2 + 2);
            buffer[idx] = stat;
        }

        return stat;
    }

    /// <summary>
    /// Only queues the id and marks the plan no longer in use. The slot keeps its StatPlan until a later
    /// Add overwrites it; a plan already removed is not queued again.
    /// </summary>
    public bool Remove(int id)
    {
        if (id < 0 || id >= cursor || buffer[id] == null || !buffer[id].active)
            return false;
        buffer[id].active = false;
        if (this.recycleIds == null)
            this.recycleIds = new int[4] { -1, -1, -1, -1 };
        if (this.recycleCursor >= this.recycleIds.Length)
            Array.Resize<int>(ref this.recycleIds, this.recycleIds.Length << 1);
        this.recycleIds[this.recycleCursor++] = id;
        return true;
    }

    public void Export(System.IO.BinaryWriter w)
    {
        w.Write(this.cursor);
        w.Write(this.capacity);
        this.buffer.Export(w);

        w.Write(this.recycleCursor);
        recycleIds.Export(w);
    }

    public void Import(BinaryReader r)
    {
        cursor = r.ReadInt32();
        capacity = r.ReadInt32();
        this.buffer = this.buffer.Import<StatPlan>(r);
        this.recycleCursor = r.ReadInt32();
        this.recycleIds = this.recycleIds.Import(r);
    }

    public void PinToTop(int index)
    {
        // Each call adds the element's pinToTopPriority to its hotnessCount again; index is not
        // range checked.
        this.buffer[index].hotnessCount += (ushort)this.buffer[index].pinToTopPriority;
    }
}

/// <summary>
/// Two-way lookups between runtime types, integer codes and names. A miss returns -1 or an empty
/// string, except in CreateInstance, which throws when the code is unknown.
/// </summary>
public class TypeMapping<TBase> where TBase : class
{
    public System.Reflection.Assembly asm;
    public Dictionary<Type, int> type2int = new Dictionary<Type, int>();
    public Dictionary<int, Type> int2type = new Dictionary<int, Type>();

    public Dictionary<Type, string> type2string = new Dictionary<Type, string>();
    public Dictionary<int, string> int2string = new Dictionary<int, string>();

    public int GetIntType(TBase obj)
    {
        // Matches only the exact runtime type, so a subclass without its own entry gets -1 even
        // when its base type is mapped.
        if (this.type2int.TryGetValue(obj.GetType(), out int num))
            return num;
        return -1;
    }

    public int GetIntType(Type type)
    {
        if (this.type2int.TryGetValue(type, out int num))
            return num;
        return -1;
    }

    public string GetName(TBase obj)
    {
        if (this.type2string.TryGetValue(obj.GetType(), out string str))
            return str;
        return "";
    }

    public string GetName(Type type)
    {
        if (this.type2string.TryGetValue(type, out string str))
            return str;
        return "";
    }

    public string GetName(int type)
    {
        if (this.int2string.TryGetValue(type, out string str))
            return str;
        return "";
    }

    /// <summary>
    /// Whether some mapped type carries this name.
    /// </summary>
    public bool Exists(string name)
    {
        return this.type2string.ContainsValue(name);
    }

    public void Register(Type type, int code, string name)
    {
        this.type2int[type] = code;
        this.int2type[code] = type;
        this.type2string[type] = name;
        this.int2string[code] = name;
    }

    public TBase CreateInstance(int type)
    {
        // Activator.CreateInstance needs a public parameterless constructor on the mapped type.
        if (this.int2type.TryGetValue(type, out Type t))
            return (TBase)Activator.CreateInstance(t);
        throw new Exception($"不存在类型{type.ToString()}");
    }
}

//带检查版本号的结构体Pool,记得struct变量改变前先UnSafeAdd，这样才能正确的进行版本号更新
#region 结构体持久化
#endregion

public class VersionedDataPool<T> where T : struct, IVersionedPoolElement
{
    //struct会按值复制，可能会被修改
    public T[] buffer;
    public int cursor;
    public int capacity;
    //回收id容器 struct member 是 [预期版本号] + [索引]：[Idx4Byte|Version1Byte|Idx3Byte]
    public int[] recycleIdxs;
    public int recycleCursor;
    public int count { get => cursor - recycleCursor; }
    //开始调用
    public void Reset()
    {
        cursor = 0;
        capacity = 0;
        recycleCursor = 0;
        buffer = null;
        recycleIdxs = null;
    }
    //清理用
    public void Clear()
    {
        // Only the cursors reset. Buffer and capacity stay, so old elements remain until Add
        // overwrites them.
        cursor = 0;
        recycleCursor = 0;
    }
    //主动调用释放,数据使用完毕后请进行释放，释放后相关的数据索引都会失效，请确保不再使用后再进行释放操作
    public void Free()
    {
        Reset();
    }

    //扩容
    public void SetCapacity(int newCap)
    {
        if (newCap == this.capacity)
            return;
        if (newCap == 0)
        {
            buffer = null;
            capacity = 0;
            this.recycleIdxs = null;
            this.recycleCursor = 0;
            return;
        }

        T[] newBuffer = new T[newCap];
        for (int i = 0; i < cursor; i++)
        {
            newBuffer[i] = buffer[i];
        }
        this.buffer = newBuffer;
        this.capacity = newCap;
    }

    //不安全添加
    public ref T Add()
    {
        //1. 从回收链表中获得 idx
        int idx = cursor;
        // A recycled index leaves cursor unchanged; only a fresh slot advances it.
        if (recycleCursor > 0)
            idx = recycleIdxs[--recycleCursor];
        else
            cursor++;

        //如果池子需要扩容
        if (buffer == null || idx >= this.capacity)
            SetCapacity(capacity * 2 + 2);

        //高8位保留原版本号，低24位为idx位置
        ref T ret = ref buffer[idx];

        //这里方便调试，实际就是清理内存，防止脏数据
        ret.SetVersion(VersionType.Main);
        // Only version and idx are written, so other fields of a recycled slot keep the values
        // left by its previous user.
        ret.SetIdx(idx);

        // The ref points into the current array. Once a later Add reallocates, writes through an
        // older ref reach the replaced array, not the pool.
        return ref buffer[idx];
    }

    //删除操作
    public void Remove(int index)
    {
        if (this.recycleIdxs == null)
            this.recycleIdxs = new int[4] { -1, -1, -1, -1 };
        if (this.recycleCursor >= this.recycleIdxs.Length)
            Array.Resize<int>(ref this.recycleIdxs, this.recycleIdxs.Length << 1);
        // index selects the buffer slot, while the value queued is the idx stored inside the
        // element.
        int idx = ((IVersionedPoolElement)buffer[index]).GetIdx(); //移除低位32bit
        this.recycleIdxs[this.recycleCursor++] = idx;
        //版本更新
        int ver = ((int)((IVersionedPoolElement)buffer[index]).GetVersion() + 1) & 0b0111_1111;
        //高位保留版本号
        int mask = ver << 24;
        //低位为索引
        int idw = mask | idx;
        // The version wraps within 7 bits. Stored version 3 with idx 5 becomes version 4 with idx
        // field 0x04000005, and version 127 becomes 0.
        buffer[index].SetVersion((VersionType)ver);
        buffer[index].SetIdx(idw);
    }

    //整理
    public void Flush()
    {
        //如果不存在被移除的T则不需要排列
        if (recycleCursor <= 0)
            return;

        int dstId = 0;
        int srcId = 0;
        while (srcId < cursor)
        {
            T srcElement = buffer[srcId];
            // Drops only elements whose version equals VersionType.Invalid. Moved elements get
            // their stored idx rewritten to the new slot.
            if (((IVersionedPoolElement)srcElement).GetVersion() == VersionType.Invalid)
                ++srcId;
            else
            {
                buffer[dstId] = buffer[srcId++];
                buffer[dstId].SetIdx(dstId);
                dstId++;
            }
        }

        cursor = dstId;
        capacity = dstId;
        recycleCursor = 0;
    }

    public void Export(System.IO.BinaryWriter w)
    {
        w.Write(this.cursor);
        w.Write(this.capacity);
        this.buffer.Export(w);

        w.Write(this.recycleCursor);
        recycleIdxs.Export(w);
    }

    public void Import(System.IO.BinaryReader r)
    {
        cursor = r.ReadInt32();
        capacity = r.ReadInt32();
        buffer = buffer.Import<T>(r);
        recycleCursor = r.ReadInt32();
        recycleIdxs = recycleIdxs.Import(r);
    }
}

public class VersionedObjectPool<T> where T : class, IVersionedPoolElement, new()
{
    public T[] buffer;
    public int cursor;
    public int capacity;
    public int[] recycleIdxs;
    public int recycleCursor;
    public int count { get => cursor - recycleCursor; }
    public T this[int index] { get => buffer[index]; }
    //开始调用
    public void Reset()
    {
        cursor = 0;
        capacity = 0;
        recycleCursor = 0;
        buffer = null;
        recycleIdxs = null;
    }

    //主动清理
    public void Clear()
    {
        //直接重置游标
        this.cursor = 0;
        // capacity is zeroed first, so recycleCursor is set to 0 as well. Unlike
        // VersionedDataPool.Clear, this also drops the arrays.
        this.capacity = 0;
        this.recycleCursor = capacity;
        this.buffer = null;
        this.recycleIdxs = null;
    }

    //主动调用释放,数据使用完毕后请进行释放，释放后相关的数据索引都会失效，请确保不再使用后再进行释放操作
    public void Free()
    {
        Reset();
    }

    //扩容
    public void SetCapacity(int newCap)
    {
        if (newCap == capacity)
            return;
        if (newCap == 0)
        {
            buffer = null;
            capacity = 0;
            this.recycleIdxs = null;
            this.recycleCursor = 0;
            return;
        }

        T[] newBuffer = new T[newCap];
        for (int i = 0; i < cursor; i++)
        {
            newBuffer[i] = buffer[i];
        }
        this.buffer = newBuffer;
        this.capacity = newCap;
    }

    //不安全添加
    public T Add()
    {
        //1. 从回收链表中获得 idx
        int idx = cursor;
        if (recycleCursor > 0)
            idx = recycleIdxs[--recycleCursor];
        else
            cursor++;
        if (buffer == null || idx >= this.capacity)
            SetCapacity(capacity * 2 + 2);
        //高8位保留原版本号，低24位为idx位置
        T ret_obj = this.buffer[idx];
        // An object already in the slot is reused, so a recycled index gives back the removed
        // instance with only its version and idx reset.
        if (ret_obj == null)
            this.buffer[idx] = new T();

        // 让对象获得 2.1 version 和 idx
        ((IVersionedPoolElement)this.buffer[idx]).SetVersion(VersionType.Main);
        ((IVersionedPoolElement)this.buffer[idx]).SetIdx(idx);
        return this.buffer[idx];
    }

    //删除操作
    public void Remove(int index)
    {
        // Applies the same version bump as VersionedDataPool.Remove. The object stays in its slot
        // for Add to reuse.
        if (this.recycleIdxs == null)
            this.recycleIdxs = new int[4] { -1, -1, -1, -1 };
        if (this.recycleCursor >= this.recycleIdxs.Length)
            Array.Resize<int>(ref this.recycleIdxs, this.recycleIdxs.Length << 1);
        int idx = ((IVersionedPoolElement)buffer[index]).GetIdx(); //移除低位32bit
        this.recycleIdxs[this.recycleCursor++] = idx;
        //版本更新
        int ver = ((int)((IVersionedPoolElement)buffer[index]).GetVersion() + 1) & 0b0111_1111;
        //高位保留版本号
        int mask = ver << 24;
        //低位为索引
        int idw = mask | idx;
        ((IVersionedPoolElement)buffer[index]).SetVersion((VersionType)ver);
        ((IVersionedPoolElement)buffer[index]).SetIdx(idw);
    }

    //整理
    public void Flush()
    {
        //如果不存在被移除的T则不需要排列
        if (recycleCursor <= 0)
            return;

        int dstId = 0;
        int srcId = 0;
        while (srcId < cursor)
        {
            T srcElement = buffer[srcId];
            if (((IVersionedPoolElement)srcElement).GetVersion() == VersionType.Invalid)
                ++srcId;
            else
            {
                buffer[dstId] = buffer[srcId++];
                ((IVersionedPoolElement)buffer[dstId]).SetIdx(dstId);
                dstId++;
            }
        }
        this.cursor = dstId;
        this.capacity = dstId;
        this.recycleCursor = 0;
    }

    public void Export(BinaryWriter w)
    {
        w.Write(this.cursor);
        w.Write(this.capacity);
        this.buffer.Export(w);

        w.Write(this.recycleCursor);
        this.recycleIdxs.Export(w);
    }

    public void Import(System.IO.BinaryReader r)
    {
        cursor = r.ReadInt32();
        capacity = r.ReadInt32();
        buffer = buffer.Import<T>(r);
        recycleCursor = r.ReadInt32();
        recycleIdxs = recycleIdxs.Import(r);
    }
}
