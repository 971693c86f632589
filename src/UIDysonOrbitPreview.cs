/*
 * Holds the state of an orbit preview. Index, radius and state pass straight through to public
 * underscore fields. Serialized references cover the orbit, intersection, ecliptic and two incAng
 * lines, the layer sphere and its mesh, the ecliptic plane and the ascending-node arrow with its
 * guide line. A separate group holds a camera, 3D text, object and renderer for the inclination
 * angle gizmo, whose render texture sits in a private field. Runtime fields keep a target radius
 * and rotation, the isLayer flag, anRadius, longiAsc, inclination and two lerp coefficients.
 */
using System;
using System.Runtime.CompilerServices;
using UnityEngine;

public class UIDysonOrbitPreview : ManualBehaviour
{
    /// <summary>
    /// The only route to the private incAngGizmoRTex; the setter stores the reference as given, so
    /// creating and releasing the texture stays with the caller.
    /// </summary>
    public RenderTexture incAngGizmoRT
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
            return incAngGizmoRTex;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        set
        {
            incAngGizmoRTex = value;
        }
    }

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
    [SerializeField] public LineRenderer intersectionLine;
    [SerializeField] public LineRenderer eclipticLine;
    [SerializeField] public LineRenderer incAngLine;
    [SerializeField] public LineRenderer incAngLine2;
    [SerializeField] public MeshRenderer layerSphere;
    [SerializeField] public MeshFilter sphereMesh;
    [SerializeField] public Transform eclipticPlane;
    [SerializeField] public MeshRenderer ascNodeArrowGizmoRenderer;
    [SerializeField] public Transform ascNodeArrow;
    [SerializeField] public LineRenderer ascNodeGuideLine;

    [SerializeField] public Material gizmoMat;
    [SerializeField] public Texture dashLineTex;
    [SerializeField] public Texture arrowTex;

    /// <summary>
    /// Not serialized, so these materials are null when the object loads and hold only what runtime
    /// code assigns.
    /// </summary>
    [NonSerialized] public Material orbitMat;
    [NonSerialized] public Material dashLineMat;
    [NonSerialized] public Material incAngleLineMat;
    [NonSerialized] public Material eclipticLineMat;
    [NonSerialized] public Material layerMat;

    [Header("Inclination Angle Gizmo Group")]
    [SerializeField] public Camera gizmoCam;
    [SerializeField] public TextMesh incAng3dText;
    [SerializeField] public GameObject incAngGizmoGo;
    [SerializeField] public MeshRenderer incAngGizmoRenderer;

    [NonSerialized] public Material incAngTextGizmoMat;
    private RenderTexture incAngGizmoRTex;

    public Color[] orbitColors;
    public Color[] layerColors;

    /// <summary>
    /// Public fields from here on are still saved by Unity with the object, since they are of
    /// serializable types and carry no NonSerialized mark.
    /// </summary>
    [Header("Runtime")]
    public float targetRadius;

    public Quaternion targetRotation;
    public bool isLayer;

    public float anRadius;
    public float longiAsc;
    public float inclination;

    public float lerpCoef1;
    public float lerpCoef2;
    public bool closing;
    public int _index;
    public float _radius;
    public int _state;
    public float fac;
}
