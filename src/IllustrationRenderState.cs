using System;
using UnityEngine;
using UnityEngine.Rendering;

[Serializable]
public class IllustrationRenderState
{
	public Color backgroundColor;

	public Vector3 pos;

	public Vector3 eulerAngles;

	public float dist;

	public float near;

	public float far;

	public float fov;

	// The camera the illustration is drawn with.
	public Camera targetCamera;

	// Before a render the camera takes the state: its background, view angle and clip planes, turned by the
	// Euler angles and set back from pos by dist, looking at it.
	public void OnPreRender()
	{
		this.targetCamera.backgroundColor = this.backgroundColor;
		this.targetCamera.fieldOfView = this.fov;
		this.targetCamera.nearClipPlane = this.near;
		this.targetCamera.farClipPlane = this.far;
		Quaternion rotation = Quaternion.Euler(this.eulerAngles);
		this.targetCamera.transform.rotation = rotation;
		this.targetCamera.transform.position = this.pos - rotation * Vector3.forward * this.dist;
	}

	// After a render the camera keeps the state: nothing to undo.
	public void OnPostRender()
	{
	}
}
