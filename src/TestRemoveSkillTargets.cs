/*
 * Holds a test mode that starts at 0 and a special-test flag that starts false.
 */
using UnityEngine;
using Debug = UnityEngine.Debug;

public class TestRemoveSkillTargets : MonoBehaviour
{
    public int testMode = 0;
    public bool specialTest = false;
}
