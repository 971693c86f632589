/*
 * Inspector component giving a belt prototype number and a speed; it has no logic.
 */
using UnityEngine;

public class BeltDesc : MonoBehaviour
{
    public int beltPrototype;
    public int speed;
}
