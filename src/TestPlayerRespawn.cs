/*
 * Holds three respawn flags, each false by default. Debug is aliased to UnityEngine.Debug.
 */
using UnityEngine;
using Debug = UnityEngine.Debug;

public class TestPlayerRespawn : MonoBehaviour
{
    public bool RespawnAtOnce = false;
    public bool RespawnKeepPosition = false;
    public bool RespawnAtBirthPoint = false;
}
