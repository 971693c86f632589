/*
 * Holds the references one entry of a dark-fog monitor list needs: images, texts, buttons and
 * sprites, a back link to the owning monitor, and the base, hive, planet and star it points at.
 * All members are fields.
 */
using System;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.UI;

public class UIDarkFogMonitorEntry : ManualBehaviour
{
	public UIDarkFogMonitor monitor;

	public RectTransform rectTrans;

	public TranslucentImage bgImage;

	public TranslucentImage frameImage;

	public Image frameTintImage;

	public Image frameBorderImage;

	public Image threatBar;

	public Image threatBarFull;

	public Image expBar;

	public Image iconImage;

	public Image iconTintImage;

	public Image iconFrameImage;

	public Image trackImage;

	public Image alertImage;

	public Text idText;

	public Text levelText;

	public Text threatValueText;

	public Text locationText;

	public UIButton expButton;

	public UIButton thrtButton;

	public UIButton entryButton;

	public UIButton alertToggle;

	public Sprite alertOnSprite;

	public Sprite alertOffSprite;

	public Sprite urgentAlertOffSprite;

	/// <summary>
	/// NonSerialized keeps this field out of Unity serialization, so Instantiate copies start with
	/// its default.
	/// </summary>
	[NonSerialized]
	public DFGBaseComponent targetBase;

	[NonSerialized]
	public EnemyDFHiveSystem targetHive;

	public PlanetData locationPlanet;

	public StarData locationStar;

	/// <summary>
	/// Also excluded from serialization, so a cloned entry starts at 0.
	/// </summary>
	[NonSerialized]
	public int index;

	[NonSerialized]
	public LineGizmo guideLine;

	public bool _tmp_disable_hover_guide_line;

	public float locationTextWidthLimit;

	public float posy;
}
