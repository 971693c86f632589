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
}
