/*
 * Holds a UIStarmap reference, a reconstruct flag, a planet name and a destroyed count.
 */
using UnityEngine;

public class TestReconstructDistantFactory : MonoBehaviour
{
    public UIStarmap starMap;
    public bool isReconstruct;
    public string planetName;
    public int destroyedCnt;
}
