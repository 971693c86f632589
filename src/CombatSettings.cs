using System;

/// <summary>
/// The combat settings of a game: whether the dark fog fights, and the highest difficulty it may
/// reach.
/// </summary>
[Serializable]
public class CombatSettings
{
	public bool enabled;

	public int maxDifficulty;
}
