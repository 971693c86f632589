/*
 * Declares a ManualBehaviour info panel whose icons, texts, progress bars, sprites and colour
 * choices come from serialized data. It pairs them with runtime-only identifiers of one target: a
 * sector and astro, enemy, cluster, form, port and ruin ids. SetEnemyId takes one argument for
 * each of those ids plus a flag. Three static helpers turn an int into a string without needing an
 * instance, and pin, frame, display and pointer state are plain public fields next to the colour
 * prefix and postfix strings.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class UIEnemyBriefInfo : ManualBehaviour
{
	[SerializeField]
	public RectTransform rectTrans;

	[SerializeField]
	public RectTransform infoContentTrans;

	[SerializeField]
	public Image enemyIconImage;

	[SerializeField]
	public Image enemyIconTintImage;

	[SerializeField]
	public Image borderImage;

	/// <summary>
	/// Sprites come in pairs, a main sprite and a tint sprite for each of two icon kinds, in step
	/// with the icon and tint Image fields above.
	/// </summary>
	[SerializeField]
	public Sprite baseIconSprite;

	[SerializeField]
	public Sprite baseIconTintSprite;

	[SerializeField]
	public Sprite hiveIconSprite;

	[SerializeField]
	public Sprite hiveIconTintSprite;

	[SerializeField]
	public Text enemyNameText;

	[SerializeField]
	public Text clusterIdText;

	[SerializeField]
	public Text propsText;

	[SerializeField]
	public Text valuesText;

	[SerializeField]
	public Text stateText;

	[SerializeField]
	public Text stateValueText;

	[SerializeField]
	public Text stateValue2Text;

	[SerializeField]
	public Text descText;

	[SerializeField]
	public RectTransform progressTrans;

	[SerializeField]
	public RectTransform progress2Trans;

	[SerializeField]
	public Image progressImage;

	[SerializeField]
	public Image progress2Image;

	[SerializeField]
	public Image sepLine;

	[SerializeField]
	public Color stateTextNormalColor;

	[SerializeField]
	public Color stateTextHighlightColor;

	[SerializeField]
	public Color stateTextColdDownColor;

	[SerializeField]
	public Color stateTextDisableColor;

	[SerializeField]
	public Color borderNormalColor;

	[SerializeField]
	public Color borderPinnedColor;

	/// <summary>
	/// [NonSerialized] keeps these public fields out of scene and prefab data and hides them from
	/// the inspector, so they hold only values set at run time.
	/// </summary>
	[NonSerialized]
	public SpaceSector sector;

	[NonSerialized]
	public int astroId;

	[NonSerialized]
	public int enemyId;

	[NonSerialized]
	public int enemyClusterId;

	[NonSerialized]
	public int enemyFormId;

	[NonSerialized]
	public int enemyPortId;

	[NonSerialized]
	public int ruinId;

	[NonSerialized]
	public EnemyBriefInfo enemyInfo;

	public LineGizmo connectLine;

	public bool pinned;

	public bool pinPosFixed;

	public int frame;

	public bool display;

	/// <summary>
	/// These strings lack [NonSerialized], so Unity saves whatever is typed for them in the
	/// inspector.
	/// </summary>
	public string blueColorPrefix;

	public string orangeColorPrefix;

	public string greyColorPrefix;

	public string colorPostfix;

	public bool isPointerEnter;

	/// <summary>
	/// Auto-properties are not serialized by Unity, so these sizes exist only at run time.
	/// </summary>
	public Vector2 contentSize { get; set; }

	public float contentWidth { get; set; }

	public float contentHeight { get; set; }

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

	public void SetEnemyId(int _astroId, int _enemyId, int _enemyClusterId, int _enemyFormId, int _enemyPortId, int _ruinId, bool _hoveringBasePitBtn)
	{
	}

	public override void _OnOpen()
	{
	}

	public override void _OnClose()
	{
	}

	public override void _OnRegEvent()
	{
	}

	public override void _OnUnregEvent()
	{
	}

	public override void _OnUpdate()
	{
	}

	public override void _OnLateUpdate()
	{
	}

	public void OnEnemyKilled(SkillTarget killer, ref EnemyData enemyData)
	{
	}

	public void OpenConnectLine()
	{
	}

	public void CloseConnectLine()
	{
	}

	public static string EnergyString(int energy)
	{
		return null;
	}

	public static string PowerString(int energy)
	{
		return null;
	}

	public static string ExpString(int exp)
	{
		return null;
	}

	public void OnApplicationFocus(bool focus)
	{
	}
}
