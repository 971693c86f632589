/*
 * Inspector data for a replicator: a product id, matter, energy and max values, speed and supply
 * ints, two Transform references and an initial tick.
 */
using UnityEngine;

public class DFGReplicatorDesc : MonoBehaviour
{
    public int productId;
    public int productSpMatter;
    public int productSpEnergy;
    public int productSpMax;
    public int turboSpeed;
    public int unitSupply;
    public Transform productInitialPose;
    public Transform productInitialVel;
    public int productInitialTick;
}
