using System;
using UnityEngine;
using UnityEngine.Rendering;

[Serializable]
public struct IllustrationRenderState
{
	public Color backgroundColor;

	public Vector3 pos;

	public Vector3 eulerAngles;

	public float dist;

	public float near;

	public float far;

	public float fov;
}
