/*
 * Values set per prefab for an enemy builder: matter and energy bounds, the sp values, idle and
 * work energy, and generated matter and energy.
 */
using UnityEngine;

public class EnemyBuilderDesc : MonoBehaviour
{
	public int minMatter;

	public int minEnergy;

	public int maxMatter;

	public int maxEnergy;

	public int spMatter;

	public int spEnergy;

	public int spMax;

	public int idleEnergy;

	public int workEnergy;

	public int genMatter;

	public int genEnergy;
}
