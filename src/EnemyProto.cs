using System;

/// <summary>
/// One enemy (or ruin) record: its hit points, armor, the intensity and shield type it fights
/// with, and the model it is drawn with.
/// </summary>
[Serializable]
public class EnemyProto : Proto
{
	public int HPMax;

	public int EnemyArmor;

	public int EnemyIntensity;

	public int EnemyShieldType;

	public int ModelIndex;
}
