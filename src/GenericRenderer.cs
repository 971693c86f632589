/*
 * Holds what is needed to draw one mesh with one material: bounds, an args array, render queue,
 * shadow casting mode, submesh and layer. The constructor only stores each argument; the args
 * array is kept by reference, not copied.
 */
using UnityEngine;
using UnityEngine.Rendering;

public class GenericRenderer<T> where T : struct
{
	public Bounds bounds;

	public uint[] args;

	public int renderQueue;

	public Mesh mesh;

	public Material material;

	public ShadowCastingMode shadowCastingMode;

	public int submeshIndex;

	public int layer;

	public GenericRenderer(Bounds _bounds, uint[] _args, int _renderQueue, Mesh _mesh, Material _material, ShadowCastingMode _shadowCastingMode, int _submeshIndex, int _layer)
	{
		this.bounds = _bounds;
		this.args = _args;
		this.renderQueue = _renderQueue;
		this.mesh = _mesh;
		this.material = _material;
		this.shadowCastingMode = _shadowCastingMode;
		this.submeshIndex = _submeshIndex;
		this.layer = _layer;
	}
}
