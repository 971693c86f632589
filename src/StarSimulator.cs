using UnityEngine;

// The view of one star in the universe simulator; the cutscenes take it to place their view by.
public class StarSimulator : MonoBehaviour
{
}
