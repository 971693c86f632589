/*
 * Declares a MonoBehaviour with no members. Debug is aliased to UnityEngine.Debug.
 */
using UnityEngine;
using Debug = UnityEngine.Debug;

public class TestProtoVerify : MonoBehaviour
{
}
