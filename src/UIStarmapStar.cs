using System;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class UIStarmapStar : ManualBehaviour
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
}
