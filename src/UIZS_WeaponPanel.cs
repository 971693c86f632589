/*
 * Holds the Unity UI references for a combat HUD panel: images, texts, progress fills, colors,
 * sprites and a set of per-weapon mode buttons, all wired in the Inspector. It also keeps a few
 * runtime fields for a frame count, hover state and tip delays, along with references to a Mecha
 * and a GameHistoryData. The class overrides ManualBehaviour's underscore-prefixed lifecycle hooks
 * for create, init, open, close, event registration and per-frame update. Each button click, right
 * click and icon hover is handled by its own method.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The hooks below are overrides, so they run only when the ManualBehaviour base calls them.
/// Unity's own Update or LateUpdate messages are not declared here.
/// </summary>
public class UIZS_WeaponPanel : ManualBehaviour
{
	/// <summary>
	/// Every [SerializeField] reference is assigned in the Inspector or prefab and stays null if
	/// left unassigned. Renaming one of these fields drops its stored assignment unless the old
	/// name is mapped with FormerlySerializedAs.
	/// </summary>
	[SerializeField]
	public RectTransform currentAmmoTrans;

	[SerializeField]
	public Image currentAmmoIcon;

	[SerializeField]
	public Image ammoProgress;

	[SerializeField]
	public Text currentAmmoCountText;

	/// <summary>
	/// Nothing in this class fixes the lengths of these arrays. Their sizes come entirely from what
	/// is assigned in the Inspector.
	/// </summary>
	[SerializeField]
	public Image[] ammoSlotIcons;

	[SerializeField]
	public Text[] ammoSlotTexts;

	[SerializeField]
	public Image[] currentAmmoIncImages;

	[SerializeField]
	public Image[] ammoSlotIncImages;

	[SerializeField]
	public Image bombIconPlaceHolder;

	[SerializeField]
	public Image bombIcon;

	[SerializeField]
	public Image[] bombSlotIncImages;

	[SerializeField]
	public Text bombCountText;

	[SerializeField]
	public Image laserIcon;

	[SerializeField]
	public Image laserProgress;

	[SerializeField]
	public Text bombActiveButtonText;

	/// <summary>
	/// Each button group is spread over separate numbered fields rather than an array. A fourth
	/// slot would need new fields plus matching Inspector wiring.
	/// </summary>
	[SerializeField]
	public UIButton autoReplenishAmmoButton;

	[SerializeField]
	public UIButton ammoActiveButton1;

	[SerializeField]
	public UIButton ammoActiveButton2;

	[SerializeField]
	public UIButton ammoActiveButton3;

	[SerializeField]
	public UIButton ammoActiveAutoButton1;

	[SerializeField]
	public UIButton ammoActiveAutoButton2;

	[SerializeField]
	public UIButton ammoActiveAutoButton3;

	[SerializeField]
	public UIButton ammoActiveManualButton1;

	[SerializeField]
	public UIButton ammoActiveManualButton2;

	[SerializeField]
	public UIButton ammoActiveManualButton3;

	[SerializeField]
	public UIButton laserActiveButton;

	[SerializeField]
	public UIButton laserActiveAutoButton;

	[SerializeField]
	public UIButton laserActiveManualButton;

	[SerializeField]
	public UIButton bombActiveButton;

	/// <summary>
	/// There is one tip image for each of the three numbered ammo buttons and one for the laser
	/// button; the bomb button has none.
	/// </summary>
	[SerializeField]
	public Image ammoActiveButton1Tip;

	[SerializeField]
	public Image ammoActiveButton2Tip;

	[SerializeField]
	public Image ammoActiveButton3Tip;

	[SerializeField]
	public Image laserActiveButtonTip;

	/// <summary>
	/// Ammo progress has two color states, while laser progress has three, adding a recharge color.
	/// Any code that picks among them must cover all three laser cases.
	/// </summary>
	[SerializeField]
	public Color ammoProgressNormalColor;

	[SerializeField]
	public Color ammoProgressDisableColor;

	[SerializeField]
	public Color laserIconOnColor;

	[SerializeField]
	public Color laserIconOffColor;

	[SerializeField]
	public Color laserProgressNormalColor;

	[SerializeField]
	public Color laserProgressRechargeColor;

	[SerializeField]
	public Color laserProgressDisableColor;

	[SerializeField]
	public Sprite speed1;

	[SerializeField]
	public Sprite speed2;

	[SerializeField]
	public Sprite speed3;

	/// <summary>
	/// These runtime fields carry no [SerializeField] attribute and are declared alongside the
	/// Inspector-wired references.
	/// </summary>
	public int frame;

	public int hoverAmmoIndex;

	public float ammoTipDelayTime;

	public float laserTipDelayTime;

	public bool hoverLaserIcon;

	public bool hoverCurrentAmmoIcon;

	public UIItemTip ammoItemTip;

	public Mecha mecha;

	public GameHistoryData history;

	/// <summary>
	/// The property has a getter and no setter, so callers can only read it.
	/// </summary>
	public GameData gameData
	{
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		get
		{
			return default(GameData);
		}
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public override void _OnCreate()
	{
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public override void _OnDestroy()
	{
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public override bool _OnInit()
	{
		return default(bool);
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public override void _OnFree()
	{
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public override void _OnOpen()
	{
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public override void _OnClose()
	{
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public override void _OnRegEvent()
	{
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public override void _OnUnregEvent()
	{
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public override void _OnUpdate()
	{
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public override void _OnLateUpdate()
	{
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public void RefreshPanelCompletely()
	{
	}

	/// <summary>
	/// Every click handler takes a single int, so all of them share one signature.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public void OnAutoReplenishButtonClick(int obj)
	{
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public void OnAmmoActiveButtonClick(int obj)
	{
	}

	/// <summary>
	/// Left and right clicks are split into separate methods for each button, so changing one mouse
	/// button's behaviour leaves the other untouched.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public void OnAmmoActiveButtonRightClick(int obj)
	{
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public void OnAmmoActiveAutoButtonClick(int obj)
	{
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public void OnAmmoActiveManualButtonClick(int obj)
	{
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public void OnAmmoActiveAutoButtonRightClick(int obj)
	{
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public void OnAmmoActiveManualButtonRightClick(int obj)
	{
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public void OnLaserActiveButtonClick(int obj)
	{
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public void OnLaserActiveButtonRightClick(int obj)
	{
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public void OnLaserActiveAutoButtonClick(int obj)
	{
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public void OnLaserActiveManualButtonClick(int obj)
	{
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public void OnLaserActiveAutoButtonRightClick(int obj)
	{
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public void OnLaserActiveManualButtonRightClick(int obj)
	{
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public void OnBombActiveButtonClick(int obj)
	{
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public void OnBombActiveButtonRightClick(int obj)
	{
	}

	/// <summary>
	/// Hover handling comes in enter/exit pairs, one pair for the current ammo icon and one for the
	/// laser icon. Unlike the click handlers, these take no argument.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public void OnCurrentAmmoIconMouseEnter()
	{
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public void OnCurrentAmmoIconMouseExit()
	{
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public void OnLaserIconMouseEnter()
	{
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public void OnLaserIconMouseExit()
	{
	}
}
