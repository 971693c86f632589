using UnityEngine;
using UnityEngine.UI;

public class UIMilkyWay : ManualBehaviour
{
	public struct RayDetectionState
	{
		public Ray detectionRay;

		public Vector3 pointOnRay;

		public int[] hashDetectedCache;

		public int hitClusterIndex;

		public double hitClusterDis;

		public double hitClusterDot;

		public void SetNull()
		{
			hashDetectedCache = null;
			hitClusterIndex = -1;
		}

		public void HitCluster(int clusterIndex, double clusterDis, double clusterDot)
		{
			hitClusterIndex = clusterIndex;
			hitClusterDis = clusterDis;
			hitClusterDot = clusterDot;
		}
	}

	public MilkyWayData milkyWayData;

	public MilkyWayCache milkyWayCache;

	[SerializeField]
	public Camera screenCamera;

	[SerializeField]
	public RawImage screenImage;

	[SerializeField]
	public CanvasGroup screenCanvas;

	private RenderTexture vq;

	[SerializeField]
	public GameObject milkyWayGroup;

	[SerializeField]
	public UIButton exitButton;

	[SerializeField]
	public UIMilkyWayStatistics uiStatistics;

	[SerializeField]
	public UIMilkyWayCursorView uiCursorView;

	[SerializeField]
	public UIMilkyWaySearchPanel uiSearchPanel;

	[SerializeField]
	public UIMilkyWayClusterName clusterNamePrefab;

	public UIMilkyWayClusterName[] clusterNames;

	public UIMilkyWayClusterName[] clusterNames1;

	public UIMilkyWayClusterName[] clusterNames2;

	public MilkyWayCamera CameraController;

	public float targetAlpha;

	public int _showMode;

	public int curHoverClusterIndex;

	public int curTargetClusterIndex;

	public int[][] selectLevel;

	public int[] lCursor;

	public int[] lCapacity;

	public const int LEVEL_NUM = 3;

	public const float MIN_X = -6000f;

	public const float MAX_X = 6000f;

	public const float MIN_Z = -6000f;

	public const float MAX_Z = 6000f;

	public const float MIN_Y = -1500f;

	public const float MAX_Y = 1500f;

	public const float HASH_STEP = 500f;

	public int[][] clusterIndexHash;

	public RayDetectionState rayDetectionState;

	public const int DETECT_FRAME = 3;

	public bool earlyEnd;

	public float clicked;

	public float clicktime;

	public float clickdelay;

	public int firstClickClusterIndex;

	public int secondClickClusterIndex;

	public Vector2 downScreenPos;
}
