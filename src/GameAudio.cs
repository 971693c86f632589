/*
 * A static holder of one Transform, _audioBox, shared across the program.
 */
using UnityEngine;

public static class GameAudio
{
	public static Transform _audioBox;
}
