/*
 * Holds the scene references and layout settings of a tech tooltip panel. These include the canvas
 * groups for the unlock, cost and progress sections, the title, description and progress texts,
 * and the unlock and cost icon and button arrays. Alongside these it keeps runtime fields for the
 * tech shown, a position and a target position. The class declares no methods of its own.
 */
using System;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

public class UITechTip : ManualBehaviour
{
	public RectTransform panelRect;

	[SerializeField]
	public CanvasGroup panelCanvas;

	[SerializeField]
	public CanvasGroup unlockCanvas;

	[SerializeField]
	public CanvasGroup costCanvas;

	[SerializeField]
	public CanvasGroup progressCanvas;

	[SerializeField]
	public Text titleText;

	[SerializeField]
	public Text titleText2;

	[SerializeField]
	public Text levelText;

	[SerializeField]
	public Image techIcon;

	[SerializeField]
	public Text techDescText;

	[SerializeField]
	public RectTransform unlockGroup;

	[SerializeField]
	public RectTransform unlockIconBox;

	[SerializeField]
	public Image[] unlockIcons;

	[SerializeField]
	public UIButton[] unlockButtons;

	[SerializeField]
	public Text unlockText;

	[SerializeField]
	public RectTransform unlockTextTrans;

	[SerializeField]
	public RectTransform costGroup;

	[SerializeField]
	public Image[] costIcons;

	[SerializeField]
	public UIButton[] costButtons;

	[SerializeField]
	public Text[] costCountTexts;

	[SerializeField]
	public RectTransform progressGroup;

	[SerializeField]
	public Image progressBar;

	[SerializeField]
	public Image progressDot;

	[SerializeField]
	public Text progressText;

	[SerializeField]
	public Text progressErrorText;

	[SerializeField]
	public Text progressSpeedText;

	[Header("Settings")]
	[SerializeField]
	public Color speedColor0;

	[SerializeField]
	public Color speedColor1;

	[SerializeField]
	public int minWidth;

	[SerializeField]
	public int baseWidth;

	[SerializeField]
	public int maxWidth;

	[SerializeField]
	public int minHeight;

	[SerializeField]
	public int midHeight;

	[SerializeField]
	public int maxHeight;

	[SerializeField]
	public int maxUnlockHeight;

	[SerializeField]
	public Sprite defaultIcon;

	[SerializeField]
	public Sprite unpublishedIcon;

	public const int kGridSize = 46;

	public int descHeight;

	/// <summary>
	/// Because this field is `NonSerialized`, the shown tech is runtime-only and is not loaded from
	/// the scene.
	/// </summary>
	[NonSerialized]
	public TechProto techProto;

	/// <summary>
	/// `position` and `positionTarget` are kept as a runtime pair; neither is saved with the scene.
	/// </summary>
	[NonSerialized]
	public Vector2 position;

	[NonSerialized]
	public Vector2 positionTarget;

	[NonSerialized]
	public int levelIncreasement;

	/// <summary>
	/// Unlike the fields around it, this flag is serializable and so can be set in the scene.
	/// </summary>
	public bool managePosition;

	public StringBuilder tmpsb;

	public StringBuilder tmpsb2;

	public StringBuilder tmpsb3;

	public static bool ignorePublish;
}
