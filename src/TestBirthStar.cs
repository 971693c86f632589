/*
 * Keeps a star mass and age for editing in the Inspector. Start and Update execute nothing.
 */
using UnityEngine;

public class TestBirthStar : MonoBehaviour
{
    public float setMass;
    public float setAge;

    public void Start()
    {
    }

    public void Update()
    {
        
    }
}
