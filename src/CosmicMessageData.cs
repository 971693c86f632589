/*
 * Holds one cosmic message record: proto ids, birth pose, seed, nearby star and orbit parameters.
 * Its current position, rotation and orbit phase are kept apart from the birth values, along with
 * a show flag.
 */
using UnityEngine;

public class CosmicMessageData
{
    public int protoId;
    public int doodadProtoId;
    public VectorLF3 birthPosition;
    public Quaternion birthRotation;
    public int seed;
    public StarData nearStar;
    public VectorLF3 center;
    public double orbitInclination;
    public double orbitPhase;
    public double orbitRadius;
    public double orbitalPeriod;
    public VectorLF3 uPosition;
    public Quaternion uRotation;
    public double runtimeOrbitPhase;
    public bool isShowMessage;
}
