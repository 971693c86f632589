using System;
using UnityEngine;
using UnityEngine.UI;

public class UIStorageWindow : ManualBehaviour
{
	// The translator of the window's texts, which the tutorial tips override.
	[SerializeField]
	public Translator translator;

	[SerializeField]
	public RectTransform windowTrans;

	[SerializeField]
	public UIGenericMenuButton menuButton;

	[SerializeField]
	public Text titleText;

	[SerializeField]
	public UIStorageGrid storageUI;

	[SerializeField]
	public Slider bansSlider;

	[SerializeField]
	public Text bansValueText;

	[SerializeField]
	public UIButton bansButton;

	[SerializeField]
	public UIButton filterButton0;

	[SerializeField]
	public UIButton filterButton1;

	[SerializeField]
	public UIButton filterButton2;

	[SerializeField]
	public UIButton filterButton3;

	[SerializeField]
	public RectTransform filterSettingsGroup;

	public PlanetFactory factory;

	public FactoryStorage factoryStorage;

	[SerializeField]
	public UIStorageDeliveryPanel deliveryMode;

	public Player player;

	public GameHistoryData history;

	[NonSerialized]
	public int _storageId;

	public bool eventLock;
}
