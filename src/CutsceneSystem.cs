using System.Collections.Generic;
using UnityEngine;

// The effects the cutscenes share, by kind; the scenes' animation events take theirs from here.
public static class CutsceneSystem
{
	public static Dictionary<ECutsceneEffect, ParticleSystem> commonEffects = new Dictionary<ECutsceneEffect, ParticleSystem>();
}
