/*
 * Shows one power node of the local planet's factory. Opening caches the factory, its power system
 * and the main player, and opens the embedded network panel; closing closes that panel. Each
 * update reads the node at _nodeId and writes the name of the node's building item and the node's
 * network id. _nodeId must hold a valid index into nodePool, and _OnOpen must run before
 * _OnUpdate, which relies on the cached power system.
 */
using System.Text;
using UnityEngine;
using UnityEngine.UI;

public class UIPowerNodeWindow : ManualBehaviour
{
	[SerializeField]
	public UIPowerNetworkDesc powerNetworkDesc;

	[SerializeField]
	public Text titleText;

	[SerializeField]
	public RectTransform chargeGroup;

	[SerializeField]
	public RectTransform nodeGroup;

	[SerializeField]
	public RectTransform windowTrans;

	[SerializeField]
	public Text chargePowerLabelText;

	[SerializeField]
	public Text chargePowerValueText;

	[SerializeField]
	public Text chargeStateValueText;

	[SerializeField]
	public UIGenericMenuButton menuButton;

	[SerializeField]
	public Color chargeColor;

	[SerializeField]
	public Color idleColor;

	public PlanetFactory factory;

	public PowerSystem powerSystem;

	public Player player;

	public float defaultHeight;

	public float fadeTarget;

	public float fade;

	public float toHeight;

	public int _nodeId;

	public StringBuilder sb;

	// The window works on the local factory; its network panel opens with it.
	public override void _OnOpen()
	{
		// Needs a local planet, and the cached factory serves every later update.
		this.factory = GameMain.data.localPlanet.factory;
		this.powerSystem = this.factory.powerSystem;
		this.player = GameMain.data.mainPlayer;
		this.powerNetworkDesc._Open();
	}

	public override void _OnClose()
	{
		this.powerNetworkDesc._Close();
	}

	// It shows the node's building by name and the power network the node joins.
	public override void _OnUpdate()
	{
		PowerNodeComponent node = this.powerSystem.nodePool[this._nodeId];
		this.titleText.text = LDB.items.Select(this.factory.entityPool[node.entityId].protoId).name;
		// A network id of 3 shows as "#3".
		this.powerNetworkDesc.idText.text = "#" + node.networkId;
	}
}
