using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class UIStarmapDFHive : ManualBehaviour, IPointerEnterHandler, IPointerClickHandler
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

	// The hive's UI is named after its star.
	public override void _OnOpen()
	{
		this.nameText.text = this.hive.starData.displayName + " hive";
	}

	// The cursor on the hive's UI names it in the starmap's cursor view; a click focuses it.
	public void OnPointerEnter(PointerEventData eventData)
	{
		this.starmap.mouseHoverHive = this;
		this.starmap.mouseHoverStar = null;
		this.starmap.mouseHoverPlanet = null;
	}

	public void OnPointerClick(PointerEventData eventData)
	{
		this.starmap.OnHiveClick(this);
	}
}
