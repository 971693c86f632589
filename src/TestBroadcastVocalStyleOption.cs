/*
 * Holds an array of style ids and apply and read toggles in the Inspector. Start and Update do
 * nothing.
 */
using UnityEngine;

public class TestBroadcastVocalStyleOption : MonoBehaviour
{
    public int[] bvStyles;
    public bool apply;
    public bool read;

    public void Start()
    {
    }

    public void Update()
    {
    }
}
