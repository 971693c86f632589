/*
 * Miner type and period for a miner prefab.
 */
using UnityEngine;

public class MinerDesc : MonoBehaviour
{
	public EMinerType minerType;

	public float periodf;
}
