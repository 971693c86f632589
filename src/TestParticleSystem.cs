/*
 * Each frame copies out the live particles of the first child particle system, moves every one to
 * position zero, sets its angular velocity to grow with elapsed time, and writes them back.
 */
using System.Runtime.CompilerServices;
using UnityEngine;

public class TestParticleSystem : MonoBehaviour
{
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Start()
	{
		this.psys = base.GetComponentInChildren<ParticleSystem>();
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Update()
	{
		this.time += Time.deltaTime;
		ParticleSystem.Particle[] particleBuffer = new ParticleSystem.Particle[this.psys.particleCount];
		int particles = this.psys.GetParticles(particleBuffer);
		int i = 0;
		while (i < particles && i < this.psys.main.maxParticles)
		{
			particleBuffer[i].position = new Vector3(0f, 0f, 0f);
			particleBuffer[i].angularVelocity = this.time * 12.566371f;
			i++;
		}
		this.psys.SetParticles(particleBuffer, particles);
	}

	public ParticleSystem psys;

	public float time;
}
