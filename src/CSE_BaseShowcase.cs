/*
 * CutsceneExecutor that stores sector, star, planet, factory and hive references, an
 * AnimationCurve array and an int ticks, with no methods.
 */
using UnityEngine;

public class CSE_BaseShowcase : CutsceneExecutor
{
	[Header("Others")]
	public SpaceSector sector;

	public StarData star;

	public PlanetData planet;

	public PlanetFactory factory;

	public EnemyDFHiveSystem hive;

	public AnimationCurve[] formCntCurve;

	public int ticks;
}
