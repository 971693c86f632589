using System;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class UIStarmapPlanet : ManualBehaviour, IPointerEnterHandler, IPointerClickHandler
{
	public UIStarmap starmap;


	[SerializeField] public GameObject objPrefab;
	[SerializeField] public Text nameText;
	
	[NonSerialized] public GameObject relatedObject;
	
	
	public PlanetData planet;
	public GameHistoryData gameHistory;
	public Renderer planetRenderer;
	public LineRenderer orbitRenderer;
	public Material planetMat;
	public Material orbitMat;
	public Material _defMat;
	
	
	public Vector2 projectedCoord;
	public bool projected;

	// The planet's UI shows its name (a renamed planet's new name).
	public override void _OnOpen()
	{
		this.nameText.text = this.planet.displayName;
	}

	public override void _OnUpdate()
	{
		if (this.nameText.text != this.planet.displayName)
		{
			this.nameText.text = this.planet.displayName;
		}
	}

	// The cursor on the planet's UI names it in the starmap's cursor view; a click focuses it.
	public void OnPointerEnter(PointerEventData eventData)
	{
		this.starmap.mouseHoverPlanet = this;
		this.starmap.mouseHoverStar = null;
		this.starmap.mouseHoverHive = null;
	}

	public void OnPointerClick(PointerEventData eventData)
	{
		this.starmap.OnPlanetClick(this);
	}
}
