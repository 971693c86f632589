/*
 * Holds the state of the anchor-point brush. It keeps one mesh preview with white, ok and error
 * materials, the latest placement verdict, the last position checked, two node-overlap flags and
 * scratch frame and shell lists.
 */
using System.Collections.Generic;
using UnityEngine;

public class UIDysonBrush_Node : UIDysonBrush
{
	/// <summary>
	/// Has the same members in the same order as the frame brush's BuildCondition, but it is a
	/// separate type.
	/// </summary>
	public enum BuildCondition
	{
		Ok,
		OutOfRange,
		TooLong,
		Cross,
		TooClose,
		InShell,
		Exist,
		StressExceed
	}

	public GameObject preview;

	public MeshFilter previewMesh;

	public MeshRenderer previewRenderer;

	public Material previewWhiteMat;

	public Material previewOkMat;

	public Material previewErrMat;

	public int nodeProtoId;

	public BuildCondition condition;

	public const float kMaxFrameLen = 0.518f;

	public const float kMinNodeDist = 0.0525f;

	public Vector3 lastCalcPos;

	public bool collideWithOtherNodes;

	public bool overrideWithOtherNodes;

	public List<DysonFrame> _tmp_frame_list;

	public List<DysonShell> _tmp_shell_list;
}
