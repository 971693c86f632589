/*
 * Declares a tutorial determinator type with no members of its own.
 */
using UnityEngine;

public class TOR_LowFuel : TutorialDeterminator
{
}
