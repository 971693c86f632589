using UnityEngine;

// The lasers of a factory's fighters, drawn by instancing: the buffer they are drawn from and their poses.
public class MechaLaserContainer
{
	public ComputeBuffer gpus;

	public Matrix4x4[] poses;
}
