/*
 * Holds one star's display parts for a starmap: its StarData and UIStarmap, spot, mass and black
 * renderers, blenders and materials for spot and mass, the camera transform, and view values.
 */
using UnityEngine;

public class UIStarmapStarObject : ManualBehaviour
{
	public StarData star;

	public UIStarmap starmap;

	public Renderer spotObj;

	public Renderer massObj;

	public Renderer blackObj;

	public StarMaterialBlender spotBlender;

	public StarMaterialBlender massBlender;

	public Material spotMat;

	public Material massMat;

	public Transform camTrans;

	/// <summary>
	/// These view values are NonSerialized, so Unity keeps them only at runtime.
	/// </summary>
	[System.NonSerialized]
	public Vector3 vscale;

	[System.NonSerialized]
	public Vector3 vpos;

	[System.NonSerialized]
	public float vdist;

	[System.NonSerialized]
	public float vradius;

	public VectorLF3 starObjPos;

    public override void _OnCreate()
    {
    }
    public override void _OnDestroy()
    {
    }
    public override bool _OnInit()
    {
        return default;
    }
    public override void _OnFree()
    {
    }
    public override void _OnOpen()
    {
    }
    public override void _OnClose()
    {
    }
    public override void _OnLateUpdate()
    {
    }
}
