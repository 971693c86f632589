using UnityEngine;

public class DysonSphereLayer
{
	public DysonSphere dysonSphere;

	public GameData gameData;

	public StarData starData;

	public int id;

	public float orbitRadius;

	public Quaternion targetOrbitRotation;

	public Quaternion orbitRotation;

	public float orbitAngularSpeed;

	public float currentAngle;

	public Quaternion currentRotation;

	public Quaternion nextRotation;

	public int drawingGridMode;

	public int paintingGridMode;

	public Color32[] cellColors;

	public ComputeBuffer cellColorsBuffer;

	public Material paintingOverlayMat;

	public DysonNode[] nodePool;

	public int nodeCursor;

	public int nodeCapacity;

	public int[] nodeRecycle;

	public int nodeRecycleCursor;

	public DysonFrame[] framePool;

	public int frameCursor;

	public int frameCapacity;

	public int[] frameRecycle;

	public int frameRecycleCursor;

	public DysonShell[] shellPool;

	public int shellCursor;

	public int shellCapacity;

	public int[] shellRecycle;

	public int shellRecycleCursor;

	private long kv;

	public float orbitProgress;

	public float transitionTotalTime;

	public float transitionTime;

	public Quaternion q0;

	public Quaternion q1;

	public bool transtioning;
}
