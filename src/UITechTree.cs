/*
 * Builds and drives the node graph of the tech tree. One UITechNode is cloned from the prefab for
 * each TechProto in LDB.techs.dataArray, placed under graphGroup0 at the tech's grid position, and
 * kept in nodes under the tech's ID. _OnCreate must run before _OnInit, because it makes the
 * dictionary that _OnInit fills. _OnOpen and _OnClose pass on to every node in nodes, and _OnFree
 * frees and destroys them all and drops the selection. The panel, tab, pause and statistic fields
 * are references and view state that these methods do not touch.
 */
using System.Text;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.Rendering;

public class UITechTree : ManualBehaviour
{
	/* UI Element declare begin */
    // Tech Node Prefabs
    [SerializeField] public UITechNode nodePrefab;

    // The panel transform
    [SerializeField] public RectTransform graphGroup0;
    [SerializeField] public RectTransform graphGroup1;

	// Informer UI Elements
	[SerializeField] public UIRandomTip	randTip1;
	[SerializeField] public UIRandomTip	randTip2;
    [SerializeField] public UIResearchQueue resQueueUI;
	public float openedTime;
	public float tipDelay;
	public bool randTip1Shown;
	public bool randTip2Shown;

	// 科技树分页 >>
	public int upgradePage = 0;
	[SerializeField] public UnityEngine.UI.Button tabButton0;
	[SerializeField] public UnityEngine.UI.Button tabButton1;
	// 1键解锁 >>
	[SerializeField] public UnityEngine.UI.Button sandbox1KeyUnlockButton;
		
	// 窗口暂停按钮
	[SerializeField] public UIButton pauseButton;
	[SerializeField] public RectTransform pauseBtnRect;
	[SerializeField] public RectTransform pauseContentRect;
	[SerializeField] public Image pauseImg;
	[SerializeField] public Text pauseText;
	[SerializeField] public Sprite playSprite;
	[SerializeField] public Sprite pauseSprite;
	[SerializeField] public string playString;
	[SerializeField] public string pauseString;

    [SerializeField] public UIButton propertyButton;

    [SerializeField] public UIButton pageBtn1;
    [SerializeField] public UIButton pageBtn2;
    [SerializeField] public UIButton pageBtn3;
    [SerializeField] public Text tabButtonText0;
    [SerializeField] public Text tabButtonText1;
    [SerializeField] public Image tabButtonBar0;
    [SerializeField] public Image tabButtonBar1;
    [SerializeField] public Color pageActiveColor;
    [SerializeField] public Color pageDeactiveColor;
	
    [SerializeField] public Color pageActiveColor1;
    [SerializeField] public Color pageDeactiveColor1;

    [SerializeField] public RectTransform dataValueLabel;
    [SerializeField] public RectTransform dataValueLabel2;
    [SerializeField] public RectTransform dataValueLabel3;
    [SerializeField] public RectTransform dataValueGroup;

    [SerializeField] public UIButton               showPropertyButton;
    [SerializeField] public RectTransform          showPropertyButtonRect;
    [SerializeField] public RectTransform          showPropertyRect;
    [SerializeField] public Text                   showPropertyText;
    [SerializeField] public Image                  showPropertyImage;

    [SerializeField] public RectTransform          propertyGroup;
    [SerializeField] public UIIconCount            propertyItemPrefab;
    [SerializeField] public UIIconCount[]          propertyItems;
    
    /// <summary>
    /// Header only labels the fields below it in the Unity inspector; it has no effect at run time.
    /// </summary>
    [Header("自动化")]
    public Text dataValue1_1;
    public Text dataValue1_1_1;
    public Text dataValue1_2;
    public Text dataValue1_3;
    public Text dataValue1_4;
    public Text dataValue1_5;
    public Text dataValue1_6;
    public Text dataValue1_7;
	public Text dataValue1_8;
	public Text dataLable1_8;
    
    public RectTransform rect1_1;
    public RectTransform rect1_1_1;
    public RectTransform rect1_2;
    public RectTransform rect1_3;
    public RectTransform rect1_4;
    public RectTransform rect1_5;
    public RectTransform rect1_6;
    public RectTransform rect1_7;
	public RectTransform rect1_8;
    
    public Text groupStat1_1;
    public Text groupStat1_2;
    public Text groupStat1_3;
    public Text groupStat1_4;
    public Text groupStat1_5;
    public Text groupStat1_6;
    public Text groupStat1_7;
	public Text groupStat1_8;
    
    [Header("机甲")]
    public Text dataValue2_1;
    public Text dataValue2_2;
    public Text dataValue2_3;
    public Text dataValue2_4;
    public Text dataValue2_5;
    public Text dataValue2_6;
    public Text dataValue2_7;
    
    public Text groupStat2_1;
    public Text groupStat2_2;
    public Text groupStat2_3;
    public Text groupStat2_4;
    public Text groupStat2_5;
    public Text groupStat2_6;
    public Text groupStat2_7;
    
    public RectTransform rect2_1;
    public RectTransform rect2_2;
    public RectTransform rect2_3;
    public RectTransform rect2_4;
    public RectTransform rect2_5;
    public RectTransform rect2_6;
    public RectTransform rect2_7;
    
    [Header("战斗")]
    public Text dataValue3_1;
    public Text dataValue3_2;
    public Text dataValue3_3;
    public Text dataValue3_4;
    public Text dataValue3_5;
    public Text dataValue3_6;
    
    public Text groupStat3_1;
    public Text groupStat3_2;
    public Text groupStat3_3;
    public Text groupStat3_4;
    public Text groupStat3_5;
    public Text groupStat3_6;
    
    public RectTransform rect3_1;
    public RectTransform rect3_2;
    public RectTransform rect3_3;
    public RectTransform rect3_4;
    public RectTransform rect3_5;
    public RectTransform rect3_6;

    /* UI Element declare end */

    /* Local cache variables begin */
    public const int GRID_SIZE_0 = 34;
    public const int GRID_SIZE_1 = 54;
    public const int GRID_SIZE_2 = 74;
    public const int GRID_SIZE_3 = 94;
    public const int GRID_SIZE_4 = 112;
    public const int GRID_SIZE_5 = 132;
    public const int GRID_SIZE_6 = 150;
    public const int GRID_SIZE_7 = 168;
    public const int MARGIN = 5;

    public Vector2 initScrollPos0;
    public Vector2 initScrollPos1;

    /// <summary>
    /// Static, so its value is shared by every UITechTree instance.
    /// </summary>
    public static bool showProperty;

    public Vector2 lastScrollPos0;
    public Vector2 lastScrollPos1;
    public float lastViewScale0;
    public float lastViewScale1;
    public Vector2 scrollPos0;
    public Vector2 scrollPos1;
    public float viewScale;
    public float viewScaleTarget;
    /// <summary>
    /// _OnFree sets this to null, so no reference to a destroyed node is kept.
    /// </summary>
    public UITechNode _selected;
    public int _page;
    /// <summary>
    /// Keyed by TechProto.ID. It is created in _OnCreate, filled in _OnInit and emptied in _OnFree,
    /// and it is what the open, close and free loops walk.
    /// </summary>
    public Dictionary<int, UITechNode> nodes;
    public Dictionary<int, int> squeezes;
    public UITechNode centerViewNode;

    public float scrollVel;
    public Vector2 playerInputAxisBuffer;

    public int lastMouseWheelDir;
    public int lastWorkedMouseWheelDir;
    public float mouseWheelCd;

    public bool isDragging;
    public Vector3 beginDragMousePos;
    public Vector2 beginDragPanelPos;
    public Rect allNodeArea;
    public bool mouseInTechTree;
    public bool mouseOpInTechTree;

    public StringBuilder strbld_j;
    public StringBuilder strbld_j_1;
    public StringBuilder strbld_w;
    public StringBuilder strbld_s;

    // Tutorial Tech Nodes
    public const int kPileSorterTechId = 1607;
    public const int kDistributorTechId = 1608;
    public const int kPlanetaryTransTechId = 1604;
    public const int kStellarTransTechId = 1605;

    // Logistics Tech Nodes
    public const int kBasicLogisticsTechId = 1601;
    public const int kEmMatrixTechId = 1002;
    public const int kUpgradedLogisticsTechId = 1602;

    // Umbrella Tech Nodes: the first node to enter
    public const int kDysonSphereSystemKeyTechId = 1503;

    // Other Tech Nodes
    public const int kEjectorTechId = 1522;
    public const int kHighEfficencyTechId = 1603;
    public const int kUniverMatrixTechId = 1507;
    public const int kPlanetaryShieldTechId = 1809;

    // Tech Sandbox
	public const int kAllDurabilityTechId = 6001;
    /* Local cache variables end */

    // The node prefab is a template only.
    public override void _OnCreate()
    {
        nodes = new Dictionary<int, UITechNode>();
        // Hidden so it never shows as a node itself; clones made from an inactive object start
        // inactive too.
        nodePrefab.gameObject.SetActive(false);
    }

    // A node for each tech of the tech set, at the tech's place in the tree.
    public override bool _OnInit()
    {
        // The array's order sets the sibling order of the nodes under graphGroup0, and so which
        // node draws over another where they overlap.
        TechProto[] techArray = LDB.techs.dataArray;
        for (int i = 0; i < techArray.Length; i++)
        {
            // Every clone goes under graphGroup0; nothing here places nodes under graphGroup1.
            UITechNode node = Instantiate<UITechNode>(nodePrefab, graphGroup0);
            // Tech 1601, for example, gives a node named tech1601.
            node.name = "tech" + techArray[i].ID;
            // Set before _Init, so the back-reference to the tree is already in place while the
            // node initialises.
            node.tree = this;
            // Grid coordinates are scaled by UITechNode.kGridSize, so a Position of (2, 1) lands
            // at (2 × kGridSize, 1 × kGridSize) inside graphGroup0.
            node.transform.localPosition = techArray[i].Position * UITechNode.kGridSize;
            node._Init(techArray[i]);
            // If two protos share an ID, the later node replaces the earlier one in the
            // dictionary; the earlier one stays in the hierarchy, but the open, close and free
            // loops no longer reach it.
            nodes[techArray[i].ID] = node;
        }
        // Init reports success even for an empty tech array, which yields no nodes.
        return true;
    }

    public override void _OnFree()
    {
        foreach (UITechNode node in nodes.Values)
        {
            // Each node is freed before its GameObject is destroyed; Destroy takes effect only
            // after the current update loop.
            node._Free();
            Destroy(node.gameObject);
        }
        // Cleared after the loop, because changing the dictionary while enumerating its Values
        // would throw.
        nodes.Clear();
        _selected = null;
    }

    public override void _OnOpen()
    {
        // Every node in nodes is opened, in the dictionary's enumeration order.
        foreach (UITechNode node in nodes.Values)
        {
            node._Open();
        }
    }

    public override void _OnClose()
    {
        // Closing mirrors opening: each node in nodes is closed.
        foreach (UITechNode node in nodes.Values)
        {
            node._Close();
        }
    }
}
