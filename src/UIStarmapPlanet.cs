using System;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class UIStarmapPlanet : ManualBehaviour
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
}
