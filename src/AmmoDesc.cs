/*
 * Inspector component holding tunable ammunition numbers; it holds data only, with no logic.
 */
using UnityEngine;

public class AmmoDesc : MonoBehaviour
{
    public float blastRadius0;

    public float blastRadius1;

    public float blastFalloff;

    public float moveAcc;

    public float turnAcc;

    public int hitIndex;

    public int parameter0;
}
