/*
 * Shows a window for one power exchanger chosen by id, fades it in and out, and routes item
 * transfers and mode changes to that exchanger's pool entry. A negative exchangerId marks a
 * pending exchanger. Each update flips it positive once the pool entry at its absolute value has a
 * positive id. A positive id past the pool length becomes -1 and closes the component window.
 * _OnOpen binds the factory, power system and player that the update, transfer and mode handlers
 * read.
 */
using System.Text;
using UnityEngine;
using UnityEngine.UI;

public class UIPowerExchangerWindow : ManualBehaviour
{
	public int exchangerId
	{
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		get
		{
			return this._exchangerId;
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		set
		{
			this._exchangerId = value;
		}
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public override void _OnCreate()
	{
		// Adds a storage grid component to the empty icon with room for a single icon.
		UIStorageGrid storageGrid = this.emptyIcon.gameObject.AddComponent<UIStorageGrid>();
		storageGrid.icons = new Image[1];
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public override void _OnDestroy()
	{
		this.factory = null;
		this.powerSystem = null;
		this.player = null;
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public override bool _OnInit()
	{
		return true;
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public override void _OnFree()
	{
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public override void _OnOpen()
	{
		this.factory = this.gameData.localPlanet.factory;
		this.powerSystem = ((this.factory != null) ? this.factory.powerSystem : null);
		this.player = this.gameData.mainPlayer;
		// Fade starts 0.5 below its target so DoFade animates toward it. With a target of 0 it
		// starts at -0.5, so the first DoFade hides the window at once.
		this.fade = this.fadeTarget - 0.5f;
		this.toHeight = this.defaultHeight * this.fadeTarget;
		this.rectTransform.sizeDelta = new Vector2(this.rectTransform.sizeDelta.x, this.rectTransform.sizeDelta.y * 0.5f);
		this.cgs.SetAlpha(this.fade);
		StyleSelect.PlayClick();
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public override void _OnClose()
	{
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public override void _OnUpdate()
	{
		this.DoFade();
		this.powerNetworkDesc.SetTargetOffsetAndAnchor(0f, -30f, 0f, 1f);
		// powerSystem is checked first so the pool is only indexed when it exists.
		if (this.powerSystem != null && this.exchangerId < 0 && this.powerSystem.excPool[-this.exchangerId].id > 0)
		{
			this.exchangerId = -this.exchangerId;
		}
		this.gameData.DetermineRelative();
		// An id beyond the pool no longer refers to any exchanger, so it is dropped to -1.
		if (this.exchangerId > 0 && this.powerSystem.excPool.Length <= this.exchangerId)
		{
			this.exchangerId = -1;
			if (this.uiGame.Has2<UIComponentWindow>(288925))
			{
				((UIComponentWindow)this.uiGame.WinActive1).Close();
			}
		}
		if (this.powerSystem == null || this.exchangerId <= 0)
		{
			this.fadeTarget = 0f;
			return;
		}
		this.fadeTarget = 1f;
		PowerExchangerComponent powerExchangerComponent = this.powerSystem.excPool[this.exchangerId];
		// If the slot's own id differs, the slot no longer holds this exchanger and the window
		// fades out.
		if (powerExchangerComponent.id != this.exchangerId)
		{
			this.fadeTarget = 0f;
			return;
		}
		this.titleText.text = $"{"储能站".Translate()} ({this.exchangerId})";
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public void DoFade()
	{
		// Lerp clamps its t = fixedDeltaTime × 30 to [0, 1]. For example, a step of 0.02 closes
		// 60% of the remaining gap on each call.
		this.fade = Mathf.Lerp(this.fade, this.fadeTarget, this.gameData.fixedDeltaTime * 30f);
		// Below 0.005 the window counts as hidden: the height resets to 356 and the object is
		// deactivated.
		if (this.fade <= 0.005f)
		{
			this.toHeight = 356f;
			this.rectTransform.sizeDelta = new Vector2(this.rectTransform.sizeDelta.x, this.toHeight);
			this.cgs.SetAlpha(this.fade);
			this.rectTransform.gameObject.SetActive(false);
			return;
		}
		// The height is 330 × fadeTarget + 77, which is 407 when the target is 1 and 77 while
		// fading toward 0.
		this.toHeight = 330f * this.fadeTarget + 77f;
		this.rectTransform.sizeDelta = new Vector2(this.rectTransform.sizeDelta.x, this.toHeight);
		this.rectTransform.gameObject.SetActive(true);
		this.cgs.SetAlpha(this.fade);
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public void OnExchangerIdChange()
	{
		this.cgs.SetAlpha(0f);
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public void OnEmptyOrFullUIButtonClick(int itemId)
	{
		if (this.powerSystem != null && this.exchangerId >= 0)
		{
			this.uiGame.storageWindow.deliveryMode.OpenPowerExchangerStation(this.exchangerId, itemId);
			return;
		}
		this.uiGame.storageWindow.deliveryMode.TryClose();
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public void OnPlayerIntendToTransferItems(int _itemId, int _itemCount, int _itemInc)
	{
		if (this.exchangerId <= 0)
		{
			return;
		}
		PowerExchangerComponent powerExchangerComponent = this.powerSystem.excPool[this.exchangerId];
		if (powerExchangerComponent.id != this.exchangerId)
		{
			return;
		}
		// A positive count moves items from the player into the exchanger, and a negative count
		// moves them back out.
		if (_itemCount > 0)
		{
			int added = powerExchangerComponent.AddItemStacked(_itemId, _itemCount, _itemInc);
			this.player.package.TakeItemFromGrid(_itemId, out _, _itemCount - added, out _, _itemInc);
			return;
		}
		if (_itemCount < 0)
		{
			_itemCount *= -1;
			// Only matching item ids are taken. A larger count than requested is logged but still
			// accepted.
			ItemBundle itemBundle = powerExchangerComponent.TryTakeTarget(delegate(int itemId, int count, int inc)
			{
				if (itemId != _itemId)
				{
					return false;
				}
				if (count > _itemCount)
				{
					Debug.LogWarning(string.Format("Items GetFromSlot count:{0} is more than {1}", count, _itemCount));
				}
				return true;
			});
			this.player.TryAddItemToPackage(_itemId, itemBundle.count, itemBundle.inc, true, -2, false);
		}
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public void OnModeButtonClick(int targetState)
	{
		if (this.powerSystem != null && this.exchangerId >= 0)
		{
			this.factory.powerSystem.excPool[this.exchangerId].targetState = targetState;
		}
	}

	/// <summary>
	/// Splits n into m whole groups of p and leaves the remainder in n. For example, n 25 with p 10
	/// gives m 2, n 5, and a return of 2 × Cargo.MaxIncPerStack. A p of 0 throws
	/// DivideByZeroException.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public int split_inc(ref int n, ref int m, int p)
	{
		m = n / p;
		n -= m * p;
		return Cargo.MaxIncPerStack * m;
	}

	[SerializeField]
	public UIPowerNetworkDesc powerNetworkDesc;

	[SerializeField]
	public UIGenericMenuButton menuButton;

	[SerializeField]
	public Text titleText;

	[SerializeField]
	public Image tap;

	[SerializeField]
	public Text emptyCountText;

	[SerializeField]
	public Text fullCountText;

	[SerializeField]
	public UIButton exchangerMode1UIButton;

	[SerializeField]
	public UIButton exchangerMode2UIButton;

	[SerializeField]
	public UIButton exchangerMode3UIButton;

	[SerializeField]
	public RectTransform rectTransform;

	[SerializeField]
	public RectTransform transition0;

	[SerializeField]
	public RectTransform transition1;

	[SerializeField]
	public Image[] progressImages;

	[SerializeField]
	public Text powerTextValue1;

	[SerializeField]
	public Text powerTextValue2;

	[SerializeField]
	public Image[] speedArrows;

	[SerializeField]
	public UIButton emptyUIButton;

	[SerializeField]
	public UIButton fullUIButton;

	[SerializeField]
	public Image emptyCountWarning;

	[SerializeField]
	public Image fullCountWarning;

	[SerializeField]
	public Image emptyIcon;

	[SerializeField]
	public Image fullIcon;

	[SerializeField]
	public Image[] emptyIncs;

	[SerializeField]
	public Image[] fullIncs;

	[SerializeField]
	public Color marqueeOnColor;

	[SerializeField]
	public Color marqueeOffColor;

	[SerializeField]
	public Color mode1TapColor;

	[SerializeField]
	public Color mode2TapColor;

	[SerializeField]
	public Color mode3TapColor;

	[SerializeField]
	public Color powerNormalColor;

	[SerializeField]
	public Color powerLowColor;

	public PlanetFactory factory;

	public PowerSystem powerSystem;

	public Player player;

	public float defaultHeight;

	public float fadeTarget;

	public float fade;

	public float toHeight;

	[SerializeField]
	public CanvasGroup cgs;

	public GameData gameData
	{
		get
		{
			return GameMain.data;
		}
	}

	public UIGame uiGame
	{
		get
		{
			return UIRoot.instance.uiGame;
		}
	}

	/// <summary>
	/// A value of -1 means no exchanger is shown, so the update fades the window out.
	/// </summary>
	public int _exchangerId = -1;

	public StringBuilder sb1;

	public StringBuilder sb2;

	public Vector2 transition0Pos;

	public Vector2 transition1Pos;
}
