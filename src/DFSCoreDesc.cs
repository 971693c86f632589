/*
 * Inspector component holding two EnemyBuilderDesc references plus two tick values and a
 * probability; it has no logic.
 */
using UnityEngine;

public class DFSCoreDesc : MonoBehaviour
{
    public EnemyBuilderDesc relayBuilderDesc;
    public EnemyBuilderDesc tinderBuilderDesc;
    public int tinderTriggerMinTick;
    public int tinderTriggerKeyTick;
    public float tinderTriggerProbability;
}
