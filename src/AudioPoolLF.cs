/*
 * Same layout as AudioPool: an AudioSource prefab, a source array, a capacity and a cursor.
 */
using UnityEngine;

public class AudioPoolLF : MonoBehaviour
{
	private static AudioPoolLF _instance;

	public AudioSource audioPrefab;

	public AudioSource[] audioPool;

	public int audioCapacity;

	public int audioCursor;
}
