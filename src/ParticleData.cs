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
}
