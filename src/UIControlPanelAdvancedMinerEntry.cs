/*
 * Holds the UI references of a control-panel row for a remote mining station. It covers the
 * station icon, name and id, the mined item with its vein amount and storage slot, and a warning
 * area with separate colours for no veins and few veins. It also has a power gauge, a button to
 * view the target, and the station, factory and factory system the row refers to. Four
 * StringBuilder fields hold text for the row.
 */
using System.Text;
using UnityEngine;
using UnityEngine.UI;

public class UIControlPanelAdvancedMinerEntry : UIControlPanelObjectEntry
{
	[SerializeField]
	public Image stationIcon;

	[SerializeField]
	public UIButton stationIconButton;

	/// <summary>
	/// Header attributes only group these fields in the Unity inspector; they do not change what is
	/// serialized.
	/// </summary>
	[Header("Info Group")]
	[SerializeField]
	public Text stationNameText;

	[SerializeField]
	public Text stationIdText;

	[Header("Item group")]
	[SerializeField]
	public Image minerItemImage;

	[SerializeField]
	public Text veinAmountText;

	[SerializeField]
	public UIControlPanelStorageItem storageItem;

	[Header("Warning group")]
	[SerializeField]
	public CanvasGroup warningItemCanvasGroup;

	[SerializeField]
	public Text warningText;

	[SerializeField]
	public Color noVeinWarningColor;

	[SerializeField]
	public Color fewVeinWarningColor;

	[SerializeField]
	public GameObject powerGroupGo;

	[SerializeField]
	public Image powerSignImage;

	[SerializeField]
	public Image powerCircleBg;

	[SerializeField]
	public Image powerCircleFg;

	[SerializeField]
	public Image powerRoundFg;

	[SerializeField]
	public Text powerText;

	[SerializeField]
	public Text maxChargePowerValue;

	[SerializeField]
	public UIButton viewToTargetButton;

	public StationComponent station;

	public PlanetFactory factory;

	public FactorySystem factorySystem;

	public int id;

	public StringBuilder powerServedSB;

	public StringBuilder sbw;

	public StringBuilder sbw2;

	public StringBuilder veinAmountSB;

	public float stationNameTextWidthLimit;
}
