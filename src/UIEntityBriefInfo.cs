/*
 * Declares a ManualBehaviour info panel built from serialized rects, images, texts and an array of
 * item icon counters. It also keeps runtime state for one entity: the factory, the entity id, its
 * info record and its item bundle. SetInfo takes a factory and an entity id, in step with the two
 * identifying fields. Five groups of four colours share the suffixes 0 to 3, with three holding
 * colours beside them, and scratch StringBuilders, a sort list and a TextGenerator are kept as
 * fields rather than locals.
 */
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

public class UIEntityBriefInfo : ManualBehaviour
{
	[SerializeField]
	public RectTransform rectTrans;

	[SerializeField]
	public RectTransform infoContentTrans;

	[SerializeField]
	public RectTransform recipeTrans;

	[SerializeField]
	public RectTransform iconsTrans;

	[SerializeField]
	public RectTransform powerTrans;

	[SerializeField]
	public RectTransform powerLineTrans;

	[SerializeField]
	public RectTransform readingTrans;

	[SerializeField]
	public RectTransform readingSepTrans;

	[SerializeField]
	public RectTransform stateTrans;

	[SerializeField]
	public RectTransform farTipTrans;

	[SerializeField]
	public RectTransform extraStateTrans;

	[SerializeField]
	public Image entityIconImage;

	[SerializeField]
	public Text entityNameText;

	[SerializeField]
	public Text entityIdText;

	[SerializeField]
	public Image recipeIconImage;

	[SerializeField]
	public UIIconCountInc[] icons;

	[SerializeField]
	public Image powerSignImage;

	[SerializeField]
	public Image powerCircleBg;

	[SerializeField]
	public Image powerCircleFg;

	[SerializeField]
	public Image powerRoundFg;

	[SerializeField]
	public Text powerText;

	[SerializeField]
	public Text reading0Text;

	[SerializeField]
	public Text reading1Text;

	[SerializeField]
	public Text reading2Text;

	[SerializeField]
	public Text reading3Text;

	[SerializeField]
	public Text reading4Text;

	[SerializeField]
	public Text extraText;

	[SerializeField]
	public Text stateText;

	[SerializeField]
	public Text keyTipText;

	/// <summary>
	/// Public Color fields are serialized even without [SerializeField], so each of these
	/// twenty-three colours can be set per prefab in the inspector.
	/// </summary>
	public Color powerSignColor0;

	public Color powerSignColor1;

	public Color powerSignColor2;

	public Color powerSignColor3;

	public Color powerCircleBgColor0;

	public Color powerCircleBgColor1;

	public Color powerCircleBgColor2;

	public Color powerCircleBgColor3;

	public Color powerCircleFgColor0;

	public Color powerCircleFgColor1;

	public Color powerCircleFgColor2;

	public Color powerCircleFgColor3;

	public Color powerRoundFgColor0;

	public Color powerRoundFgColor1;

	public Color powerRoundFgColor2;

	public Color powerRoundFgColor3;

	public Color powerTextColor0;

	public Color powerTextColor1;

	public Color powerTextColor2;

	public Color powerTextColor3;

	public Color holdingLowColor;

	public Color holdingInColor;

	public Color holdingFullColor;

	/// <summary>
	/// Compile-time constant shared by all instances; as a const it is not serialized and cannot be
	/// changed in the inspector.
	/// </summary>
	public const int GRIDSIZE = 46;

	/// <summary>
	/// [NonSerialized] fields below are runtime-only and are not written to scene or prefab data.
	/// </summary>
	[NonSerialized]
	public PlanetFactory factory;

	[NonSerialized]
	public int entityId;

	[NonSerialized]
	public EntityBriefInfo entityInfo;

	[NonSerialized]
	public ItemBundle entityResource;

	public int frame;

	public StringBuilder sbw;

	public StringBuilder sbw2;

	public StringBuilder sbj;

	public StringBuilder sbj2;

	public StringBuilder sb;

	public List<int> _tmp_sort_list;

	public TextGenerator textGenerator;

	public string _key_tip_str1;

	public string _key_tip_str2;

	/// <summary>
	/// Auto-properties are not serialized by Unity, so these sizes never come from the inspector.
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

	public void SetInfo(PlanetFactory _factory, int _entityId)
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
}
