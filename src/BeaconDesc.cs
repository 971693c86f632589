/*
 * Inspector component holding beacon ranges, a rate and two pitch limits; it holds data only.
 */
using UnityEngine;

public class BeaconDesc : MonoBehaviour
{
    public float signalRadius;
    public int ROF;
    public float spaceSignalRange;
    public float pitchUpMax;
    public float pitchDownMax;
}
