/*
 * A Unity component with a static instance field, an AudioSource prefab, and an AudioSource array
 * with a capacity and cursor.
 */
using UnityEngine;

public class AudioPool : MonoBehaviour
{
	private static AudioPool _instance;

	public AudioSource audioPrefab;

	public AudioSource[] audioPool;

	public int audioCapacity;

	public int audioCursor;
}
