/*
 * Declares a ManualBehaviour panel whose widget references (tweeners, texts, icon counters, rects,
 * buttons and canvas groups) are filled in from Unity's serialized scene or prefab data. Beside
 * them it keeps runtime fields for timing, text building and respawn option lists. The class
 * overrides the base class's create, init, open, update and event-registration hooks and adds a
 * set of public button handlers. Each handler takes one int, so it fits any Action<int> delegate,
 * and the two option getters hand back jagged int arrays.
 */
using System.Collections.Generic;
using System.Text;
using GALRIDOR;
using UnityEngine;
using UnityEngine.UI;

public class UIDeathPanel : ManualBehaviour
{
	/// <summary>
	/// Unity already serializes public fields of serializable types, so the attribute here and on
	/// the fields below only makes that explicit. Renaming any of them drops the value stored for
	/// it in scene or prefab data.
	/// </summary>
	[SerializeField]
	public Tweener bgTweener;

	[SerializeField]
	public Tweener contentTweener;

	[SerializeField]
	public Text stateText;

	[SerializeField]
	public RectTransform propertyRect;

	[SerializeField]
	public UIIconCount propertyItemPrefab;

	[SerializeField]
	public UIIconCount[] propertyItems;

	[SerializeField]
	public Text[] propertyTips;

	[SerializeField]
	public UIButton propertyDetailButton;

	[SerializeField]
	public Button blankPlace;

	[SerializeField]
	public Text orText;

	[SerializeField]
	public RectTransform orTextRect;

	[SerializeField]
	public RectTransform contentRect;

	[SerializeField]
	public RectTransform respawnRect;

	[SerializeField]
	public RectTransform respawnOptionPrefab;

	[SerializeField]
	public UIIconCount propertyItemRespawnPrefab;

	[SerializeField]
	public UIIconCount propertyItemRespawnNextPrefab;

	[SerializeField]
	public CanvasGroup buttonGroupCanvas;

	[SerializeField]
	public UIButton sandboxButton;

	[SerializeField]
	public UIButton redeployButton;

	[SerializeField]
	public UIButton reassembleButton;

	[SerializeField]
	public UIButton loadGameButton;

	[SerializeField]
	public UIButton saveGameButton;

	[SerializeField]
	public UIButton respawnConfirmButton;

	[SerializeField]
	public UIButton respawnCancelButton;

	[SerializeField]
	public RectTransform respawnDetailRect;

	[SerializeField]
	public CanvasGroup respawnDetailCanvas;

	[SerializeField]
	public Text respawnDetailText;

	[SerializeField]
	public Text respawnNextText;

	[SerializeField]
	public UIIconCount respawnNextIcon0;

	[SerializeField]
	public UIIconCount respawnNextIcon1;

	[SerializeField]
	public Color textColor0;

	public float openedTime;

	public StringBuilder timeText;

	public PlayerAction_Death actionDeath;

	public float timeSinceKilledF;

	public List<UIButton> respawnOptionButtons;

	public List<Text> costTexts;

	public List<Text> zeroTexts;

	public int respawnDetailMinWidth;

	/// <summary>
	/// Auto-property: Unity does not serialize it, and as an int it reads 0 until something assigns
	/// it.
	/// </summary>
	public int seletedOption { get; set; }

	public override void _OnCreate()
	{
	}

	public override void _OnDestroy()
	{
	}

	public override bool _OnInit()
	{
		return false;
	}

	public override void _OnFree()
	{
	}

	public override void _OnRegEvent()
	{
	}

	public override void _OnUnregEvent()
	{
	}

	public override void _OnOpen()
	{
	}

	public override void _OnClose()
	{
	}

	public override void _OnUpdate()
	{
	}

	public override void _OnLateUpdate()
	{
	}

	public void Determine()
	{
	}

	public void SwitchToSandboxModeAndRespawnNow()
	{
	}

	public void UpdatePropertyGroup()
	{
	}

	public void UpdateRespawnOptionsGroup()
	{
	}

	public void CalculateRespawnOptionsGroup()
	{
	}

	public void ClearSelection()
	{
	}

	/// <summary>
	/// Jagged result: each inner int array can have its own length, so callers must check the
	/// length of each row on its own.
	/// </summary>
	public int[][] GetCurrentOptions()
	{
		return null;
	}

	public int[][] GetNextOptions()
	{
		return null;
	}

	public void OnRespawnConfirmButtonClick(int data)
	{
	}

	public void OnRespawnCancelButtonClick(int data)
	{
	}

	public void OnRedeployButtonClick(int data)
	{
	}

	public void OnReassembleButtonClick(int data)
	{
	}

	public void OnSandboxButtonClick(int data)
	{
	}

	public void OnSaveGameButtonClick(int data)
	{
	}

	public void OnLoadGameButtonClick(int data)
	{
	}

	public void OnPropertyDetailButtonClick(int data)
	{
	}

	public void OnOptionButtonClick(int data)
	{
	}
}
