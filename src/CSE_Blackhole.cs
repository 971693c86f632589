/*
 * CutsceneExecutor with Vector3 fields starPos and starRot plus sector, star, planet and hive
 * references, and no methods.
 */
using UnityEngine;

public class CSE_Blackhole : CutsceneExecutor
{
	[Header("Others")]
	public Vector3 starPos;

	public Vector3 starRot;

	public SpaceSector sector;

	public StarData star;

	public PlanetData planet;

	public EnemyDFHiveSystem hive;
}
