using System.Collections.Generic;
using UnityEngine;

// The effects the cutscenes share, by kind; the scenes' animation events take theirs from here.
public static class CutsceneSystem
{
	public static Dictionary<ECutsceneEffect, ParticleSystem> commonEffects = new Dictionary<ECutsceneEffect, ParticleSystem>();

	// The chromatic aberration a cutscene shows when it asks for no more (the value is a guess).
	public const float CADefault = 0.1f;
}
