/*
 * Inspector component with a 64-bit energy value and a pick range; it holds data only.
 */
using UnityEngine;

public class BattleBaseDesc : MonoBehaviour
{
    public long maxEnergyAcc;

    public float pickRange;
}
