/*
 * Holds the combat stats to draw, the instance buffer and material, and a compute kernel.
 */
using UnityEngine;

public class CombatStatRenderer
{
	public GameData gameData;

	public SpaceSector sector;

	public SkillSystem skillSystem;

	public ComputeBuffer instBuffer;

	public Material instMat;

	public ComputeShader procedureShader;

	public int procedureKernelId;

	public uint procedureThreads;

	public DataPool<CombatStat> combatStats;
}
