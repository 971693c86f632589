/*
 * Inspector component holding two animation length values; it has no logic.
 */
using UnityEngine;

public class AnimDesc : MonoBehaviour
{
    public float prepare_length;

    public float working_length;
}
