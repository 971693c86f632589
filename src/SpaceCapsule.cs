/*
 * A landing capsule component with runtime-only target fields, inspector-set particles, curves,
 * animation and materials, plus a static instance reference.
 */
using System;
using UnityEngine;

public class SpaceCapsule : MonoBehaviour
{
	/// <summary>
	/// NonSerialized keeps these public runtime fields out of Unity's saved scene data.
	/// </summary>
	[NonSerialized]
	public Player player;

	[NonSerialized]
	public PlanetData targetPlanet;

	[NonSerialized]
	public Vector3 targetPos;

	public ParticleSystem[] particlesSmall;

	public ParticleSystem[] particlesBig;

	public AnimationCurve speedOverCurveTime;

	public AnimationCurve lerpOverArriveTime;

	public AnimationCurve heightOverArriveLerp;

	public Animation anim;

	public AnimationState landanim;

	public Renderer[] capsuleRenderers;

	public Material capsuleMaterial;

	public Material inst_capsuleMaterial;

	private static SpaceCapsule _instance;
}
