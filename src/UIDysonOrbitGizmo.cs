/*
 * Holds the settings of one orbit gizmo, the type the editor keeps in swarmOrbitGizmos: index,
 * radius and state pass straight through to public underscore fields, beside the editor reference,
 * the orbit line and swarm area renderers, two runtime materials and colour tables. Of the
 * properties, only rotation acts on the scene.
 */
using System;
using System.Runtime.CompilerServices;
using UnityEngine;

public class UIDysonOrbitGizmo : ManualBehaviour
{
    public int index
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
            return _index;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        set
        {
            _index = value;
        }
    }

    public float radius
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
            return _radius;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        set
        {
            _radius = value;
        }
    }

    /// <summary>
    /// Reads and writes the gizmo's own local rotation relative to its parent, so a new value turns
    /// the object at once instead of being stored.
    /// </summary>
    public Quaternion rotation
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
            return transform.localRotation;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        set
        {
            transform.localRotation = value;
        }
    }

    public int state
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
            return _state;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        set
        {
            _state = value;
        }
    }

    [SerializeField] public UIDysonEditor editor;
    [SerializeField] public LineRenderer orbitLine;
    [SerializeField] public MeshRenderer swarmArea;
    /// <summary>
    /// Not serialized, so these materials are null when the object loads and hold only what runtime
    /// code assigns.
    /// </summary>
    [NonSerialized] public Material orbitMat;
    [NonSerialized] public Material swarmAreaMaterial;

    public Color[] orbitColors;
    public Color[] swarmColors;
    public Color[] layerColors;

    public int _index;
    public float _radius;
    public int _state;
    public bool closing;

    public float degree;
    public float inclination;
}
