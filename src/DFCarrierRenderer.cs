/*
 * Holds one sector's carrier data with its GPU buffer, mesh, materials and argument buffer.
 */
using UnityEngine;

public class DFCarrierRenderer
{
	public GameData gameData;

	public SpaceSector spaceSector;

	public DFCarrierRenderingData[] carriersArr;

	public ComputeBuffer carriersBuffer;

	public Material[] carrierMats;

	public Mesh carrierMesh;

	public int carrierCount;

	public ComputeBuffer argBuffer;

	public uint[] argArr;

	public const int KDFCarrierId = 8118;
}
