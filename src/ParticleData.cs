/*
 * A pooled particle record whose saved fields pass through a binary stream. Export writes them in
 * a fixed order and Import reads them back in that same order, so the two methods must change
 * together. Reset zeroes the saved fields for reuse, while the runtime fields declared after
 * Import are neither saved nor reset.
 */
using System.IO;
using UnityEngine;

public struct ParticleData : IPoolElement
{
    public int id;
    public int time;
    public int duration;
    public int astroId;
    public VectorLF3 upos;
    public Vector3 pos;
    public Vector3 dir;
    public Vector3 vel;
    public float inertia;
    public float size;
    public float param0;

    /// <summary>
    /// ID reads and writes id directly, so the pool and the saved data share one value.
    /// </summary>
    public int ID
    {
        get
        {
            return id;
        }
        set
        {
            id = value;
        }
    }

    public void Reset()
    {
        id = 0;
        time = 0;
        duration = 0;
        astroId = 0;
        upos = new VectorLF3(0.0, 0.0, 0.0);
        pos = Vector3.zero;
        dir = Vector3.zero;
        vel = Vector3.zero;
        inertia = 0f;
        size = 0f;
        param0 = 0f;
    }

    /// <summary>
    /// Per particle, this writes four Int32s, three doubles for upos and twelve singles, so 4*4 +
    /// 3*8 + 12*4 = 88 bytes.
    /// </summary>
    public void Export(BinaryWriter w)
    {
        w.Write(id);
        w.Write(time);
        w.Write(duration);
        w.Write(astroId);
        w.Write(upos.x);
        w.Write(upos.y);
        w.Write(upos.z);
        w.Write(pos.x);
        w.Write(pos.y);
        w.Write(pos.z);
        w.Write(dir.x);
        w.Write(dir.y);
        w.Write(dir.z);
        w.Write(vel.x);
        w.Write(vel.y);
        w.Write(vel.z);
        w.Write(inertia);
        w.Write(size);
        w.Write(param0);
    }

    public void Import(BinaryReader r)
    {
        id = r.ReadInt32();
        time = r.ReadInt32();
        duration = r.ReadInt32();
        astroId = r.ReadInt32();
        // upos is read as doubles to match Export; reading it as singles would misalign every
        // later field.
        upos.x = r.ReadDouble();
        upos.y = r.ReadDouble();
        upos.z = r.ReadDouble();
        pos.x = r.ReadSingle();
        pos.y = r.ReadSingle();
        pos.z = r.ReadSingle();
        dir.x = r.ReadSingle();
        dir.y = r.ReadSingle();
        dir.z = r.ReadSingle();
        vel.x = r.ReadSingle();
        vel.y = r.ReadSingle();
        vel.z = r.ReadSingle();
        inertia = r.ReadSingle();
        size = r.ReadSingle();
        param0 = r.ReadSingle();
    }

    // The particle's object, its life and its longest life, its sound's binding and its sound.
    public Transform trans;
    public float life;
    public float lifeMax;
    public int tag;
    public AudioRef<SkillSFXHolder> audio;
}
