using System;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class UIStarmapStar : ManualBehaviour, IPointerEnterHandler, IPointerClickHandler
{
	public UIStarmap starmap;


	[SerializeField] public UIStarmapStarObject objPrefab;
	[SerializeField] public Text nameText;

	[NonSerialized] public UIStarmapStarObject starObject;

	public StarData star;
	public GameHistoryData gameHistory;

	[NonSerialized] public Vector2 projectedCoord;
	[NonSerialized] public bool projected;
	public Camera cam;

	// The star's UI shows its name (a renamed star's new name).
	public override void _OnOpen()
	{
		this.nameText.text = this.star.displayName;
	}

	public override void _OnUpdate()
	{
		if (this.nameText.text != this.star.displayName)
		{
			this.nameText.text = this.star.displayName;
		}
	}

	// The cursor on the star's UI names it in the starmap's cursor view; a click focuses it.
	public void OnPointerEnter(PointerEventData eventData)
	{
		this.starmap.mouseHoverStar = this;
		this.starmap.mouseHoverPlanet = null;
		this.starmap.mouseHoverHive = null;
	}

	public void OnPointerClick(PointerEventData eventData)
	{
		this.starmap.OnStarClick(this);
	}
}
