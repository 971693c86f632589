using UnityEngine;

/// <summary>
/// Where a 2D sound's source sits under its parent, once it has been placed (Inited).
/// </summary>
public struct AudioLoc
{
	public bool Inited;

	public Vector3 position;

	public Quaternion rotation;

	public Vector3 scale;

	public AudioLoc(bool _inited, Vector3 _position, Quaternion _rotation, Vector3 _scale)
	{
		this.Inited = _inited;
		this.position = _position;
		this.rotation = _rotation;
		this.scale = _scale;
	}
}
