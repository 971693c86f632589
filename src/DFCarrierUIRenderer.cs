/*
 * Holds carrier data for the starmap, with its stride, buffer, mesh, materials and argument
 * buffer.
 */
using UnityEngine;

public class DFCarrierUIRenderer
{
	public SpaceSector spaceSector;

	public DFCarrierUIRenderingData[] carriersArr;

	public int dataStride;

	public ComputeBuffer carriersBuffer;

	public Material[] carrierMats;

	public Mesh carrierMesh;

	public int carrierCount;

	public ComputeBuffer argBuffer;

	public uint[] argArr;

	public UIStarmap uiStarmap;
}
