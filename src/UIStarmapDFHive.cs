using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class UIStarmapDFHive : ManualBehaviour
{
	public UIStarmap starmap;

	[SerializeField] public GameObject objPrefab;
	[SerializeField] public Text nameText;
	
	public EnemyDFHiveSystem hive;
	
	public GameObject relatedObject;
	public LineRenderer orbitRenderer;
	public Material orbitMat;
	public GameHistoryData gameHistory;
	public Vector2 projectedCoord;
	public bool projected;
}
