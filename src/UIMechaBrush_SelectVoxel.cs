/*
 * A brush that selects the bone under the mouse on a left click and keeps a selection box: its
 * local bounds, centre, size and world rotation.
 */
using UnityEngine;

public class UIMechaBrush_SelectVoxel : UIMechaBrush
{
	public Vector3 mouseNowSelectPosLocal;
	public Vector3 mouseNowSelectSize = Vector3.one;
	public Vector3 sizeLocalMin;
	public Vector3 sizeLocalMax;
	public Quaternion worldRotation = Quaternion.identity;

	// A left click on the bone under the mouse selects it.
	public override void UpdateInput()
	{
		if (VFInput._mouseLeft && this.mechaEditor.input.hoverBoneId >= 0)
		{
			this.mechaEditor.SelectBone(this.mechaEditor.input.hoverBoneId);
		}
	}

	/// <summary>
	/// Bounds are inclusive: min (0,0,0) and max (2,1,0) give centre (1,0.5,0) and size (3,2,1).
	/// </summary>
	public void SetSize(Vector3 localMin, Vector3 localMax)
	{
		this.sizeLocalMin = localMin;
		this.sizeLocalMax = localMax;
		this.mouseNowSelectPosLocal = 0.5f * (localMin + localMax);
		this.mouseNowSelectSize = localMax - localMin + Vector3.one;
	}

	/// <summary>
	/// Both bounds shift together, so the size stays and the centre moves.
	/// </summary>
	public void MoveSelection(Vector3 offset)
	{
		this.SetSize(this.sizeLocalMin + offset, this.sizeLocalMax + offset);
	}

	public void ApplyWorldRotationAndSync(Quaternion rotation)
	{
		this.worldRotation = rotation;
	}
}
