using UnityEngine;

// One fan of a sector graph: the prefab that UISectorGraph lays out per fan.
public class UISectorFan : MonoBehaviour
{
}
