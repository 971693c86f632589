/*
 * Holds one skill sound's state in the pool: identity and proto, timing, distance-volume
 * parameters, binding and offset. Export and Import are empty, and Reset returns every field to
 * zero or its default.
 */
using System;
using System.IO;
using UnityEngine;

[Serializable]
public struct SkillSFXHolder : IPoolElement
{
    public int id;
    public int protoId;
    public float priority;
    public float distRatio;
    public float multiplier;
    public float volume;
    public float time;
    public float life;
    public float radius0;
    public float radius1;
    public float falloff;
    public int tag;
    public SkillTarget bind;
    public VectorLF3 pos;
    public bool removeThreaded;

    public int ID {
        get {
            return this.id;
        }
        set {
            this.id = value;
        }
    }

    public void Export(BinaryWriter w)
    {
    }

    public void Import(BinaryReader r)
    {
    }

    public void Reset()
    {
        this.id = 0;
        this.protoId = 0;
        this.priority = 0f;
        this.distRatio = 0f;
        this.multiplier = 0f;
        this.volume = 0f;
        this.time = 0f;
        this.life = 0f;
        this.radius0 = 0f;
        this.radius1 = 0f;
        this.falloff = 0f;
        this.pos = VectorLF3.zero;
        this.bind = default(SkillTarget);
        this.removeThreaded = false;
        this.tag = 0;
    }

    /// <summary>
    /// A radius0 of 0 means no distance falloff, and a fixed 0.35 is used instead.
    /// </summary>
    public void SetVolumeByDist(float dist)
    {
        if (this.radius0 == 0f)
        {
            this.volume = 0.35f;
            return;
        }
        this.volume = PlanetAudio.GetVolume(dist, this.radius0, this.radius1, this.falloff);
    }
}
