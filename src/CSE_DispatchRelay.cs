/*
 * CutsceneExecutor with no methods that stores relay and lancer cutscene data: a curve, a
 * BezierPath, path lengths, rotations, a lancer group with positions, world references and two int
 * lists.
 */
using System.Collections.Generic;
using GALRIDOR;
using UnityEngine;

public class CSE_DispatchRelay : CutsceneExecutor
{
	[Header("Others")]
	public AnimationCurve relayMovementCurve;

	public BezierPath relayPath;

	public float relayPathLength;

	public float lancerPathLength;

	public float hiveDistance;

	public Vector3 hiveRot;

	public Vector3 planetRot;

	public Transform lancerGroup;

	public Vector3[] lancerPos;

	public SpaceSector sector;

	public StarData star;

	public PlanetData planet;

	public EnemyDFHiveSystem hive;

	public List<int> relayList;

	public List<int> lancerList;
}
