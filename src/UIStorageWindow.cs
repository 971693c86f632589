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

	// The window works on the local factory's storages; its grid shows the inspected storage.
	public override void _OnOpen()
	{
		this.factory = GameMain.data.localPlanet.factory;
		this.factoryStorage = this.factory.factoryStorage;
		this.player = GameMain.data.mainPlayer;
		this.storageUI.SetStorage(this.factoryStorage.storagePool[this._storageId], this.player.package, false);
		this.storageUI._Open();
	}

	public override void _OnClose()
	{
		this.storageUI._Close();
	}

	// It shows the storage's building by name and what each grid holds.
	public override void _OnUpdate()
	{
		this.titleText.text = LDB.items.Select(this.factory.entityPool[this.storageUI.storage.entityId].protoId).name;
		this.storageUI.UpdateFromPlayerPackageState();
	}
}
