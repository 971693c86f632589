/*
 * MonoBehaviour base for the message simulators, storing a float radius and a CosmicMessageData
 * reference.
 */
using UnityEngine;

public class CosmicMessageSimulator : MonoBehaviour
{
	public float radius;

	public CosmicMessageData messageData;
}
