/*
 * Holds the references, colours and state for a tip shown while building: direction and positions,
 * an entity id, filter selection, and lists of filter items, recipes and created icon images.
 * _OnOpen and _OnClose both destroy every GameObject in iconImages and empty the list. Opening
 * also sets selectedIndex and selectedFilter to 0, and closing sets outputEntityId to 0. _OnUpdate
 * and SetOutputEntity have empty bodies.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System.Runtime.CompilerServices;

public class UIInserterBuildTip : ManualBehaviour
{
	[SerializeField] public GameObject topGroup;
	[SerializeField] public RectTransform rectTrans;
	[SerializeField] public Image arrowImage;
	[SerializeField] public RectTransform arrowTrans;
	[SerializeField] public Text arrowTipText;
	[SerializeField] public Text arrowTipText2; 

	[SerializeField] public GameObject filterGroup;
	[SerializeField] public RectTransform filterTrans;
	[SerializeField] public RectTransform selectTrans;
	[SerializeField] public Image selectImage;
	[SerializeField] public Text noneText;
	[SerializeField] public Image iconImageProto;

	[SerializeField] public Color noneColor;
	[SerializeField] public Color inputColor;
	[SerializeField] public Color outputColor;
	[SerializeField] public Color noneFilterColor;
	[SerializeField] public Color selectedFilterColor;

	public Camera cam;

	public PlayerAction_Build actionBuild;

	public GameHistoryData history;

	public int tryFindFilter;

	public int selectedIndex;

	public int selectedFilter;

	public Vector3 direction;

	public Vector3 position;

	public Vector3 position1;

	public Vector3 position2;

	public int gridLen;

	public bool input;

	public bool output;

	public bool inputBelt;

	public bool outputBelt;

	public int outputEntityId;

	public PrefabDesc desc;

	/// <summary>
	/// The three lists are created once per component and reused across openings.
	/// </summary>
	public List<int> filterItems = new List<int>();

	public List<RecipeProto> multiProductRecipes = new List<RecipeProto>();

	public List<Image> iconImages = new List<Image>();

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void _OnCreate()
	{
	}

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void _OnDestroy()
	{
	}

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override bool _OnInit()
	{
		return true;
	}

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void _OnFree()
	{
	}

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void _OnOpen()
	{
		this.selectedIndex = 0;
        this.selectedFilter = 0;
		{
			for (int i = 0; i < this.iconImages.Count; i++)
			{
				// Object.Destroy only takes effect after the current update, but the list is
				// cleared at once so it never holds a destroyed image.
				Destroy(this.iconImages[i].gameObject);
			}
			this.iconImages.Clear();
		}
	}

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void _OnClose()
	{
        this.outputEntityId = 0;
        {
			for (int i = 0; i < this.iconImages.Count; i++)
			{
				Destroy(this.iconImages[i].gameObject);
			}
			this.iconImages.Clear();
		}
	}

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void _OnUpdate()
	{
	}

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void SetOutputEntity(int entityId)
	{
	}
}
