/*
 * Holds the state of one item in a delivery panel: a link to its UIPlayerDeliveryPanel, a
 * DeliveryPackage with an index, Inspector-assigned images, a settings button, state sprites and
 * colors, and a failure state with four flags. All members are fields.
 */
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class UIDeliveryItem : ManualBehaviour
{
	[SerializeField]
	public UIPlayerDeliveryPanel deliveryPanel;

	public DeliveryPackage deliveryPackage;

	public int index;

	[SerializeField]
	public RectTransform rectTrans;

	[SerializeField]
	public TranslucentImage bgImage;

	[SerializeField]
	public Image maskImage;

	[SerializeField]
	public Image stateIconImage;

	[SerializeField]
	public UIButton settingButton;

	[SerializeField]
	public Image settingButtonCollider;

	/// <summary>
	/// Four state sprites, assigned in the Inspector, available for stateIconImage.
	/// </summary>
	[SerializeField]
	public Sprite supplyingIcon;

	[SerializeField]
	public Sprite recyclingIcon;

	[SerializeField]
	public Sprite supplyingAndRecyclingIcon;

	[SerializeField]
	public Sprite fullyTransparentIcon;

	[SerializeField]
	public Color supplyingColor;

	[SerializeField]
	public Color recyclingColor;

	[SerializeField]
	public Color supplyingAndRecyclingColor;

	[SerializeField]
	public Color failureArrowColor;

	/// <summary>
	/// Six mask colors, set in the Inspector, covering normal, hover and press, each plain and
	/// selected.
	/// </summary>
	[SerializeField]
	public Color maskNormalColor;

	[SerializeField]
	public Color maskHoverColor;

	[SerializeField]
	public Color maskPressColor;

	[SerializeField]
	public Color maskSelectedColor;

	[SerializeField]
	public Color maskSelectedHoverColor;

	[SerializeField]
	public Color maskSelectedPressColor;

	public EDeliveryFailureState failureState;

	/// <summary>
	/// Four independent bools; nothing declared here keeps them consistent with each other or with
	/// failureState.
	/// </summary>
	public bool providing;

	public bool recycling;

	public bool wantProvide;

	public bool wantRecycle;
}
