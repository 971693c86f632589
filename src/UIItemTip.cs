using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UIItemTip : MonoBehaviour
{
    [SerializeField]
    public Text nameText;

    [SerializeField]
    public Text categoryText;

    [SerializeField]
    public Text descText;

    [SerializeField]
    public Text propsText;

    [SerializeField]
    public Text valuesText;

    [SerializeField]
    public Text preTechText;

    [SerializeField]
    public Image iconImage;

    [SerializeField]
    public UnityEngine.RectTransform sepLine;

    [SerializeField]
    public UIRecipeEntry recipeEntry;

    [SerializeField]
    public UnityEngine.RectTransform trans;

    [NonSerialized]
    public int showingItemId;

    [SerializeField]
    public UnityEngine.RectTransform incSepLine;

    [SerializeField]
    public Text incPointText;

    [SerializeField]
    public Text incNameText1;

    [SerializeField]
    public Text incNameText2;

    [SerializeField]
    public Text incNameText3;

    [SerializeField]
    public Text[] incDescText1;

    [SerializeField]
    public Text[] incDescText2;

    [SerializeField]
    public Text[] incDescText3;

    [SerializeField]
    public Text[] incExtraDescText;

    [SerializeField]
    public Color containIncColor;

    [SerializeField]
    public Color noIncColor;

    [SerializeField]
    public Image[] itemIncs;

    public UIRecipeEntry[] recipeEntryArr;

    public bool cannotHandmake;

    public Vector2 posAdjustOffset;

    // The UI element the tip is shown for, and the seconds the tip takes to pop up.
    public Component tipBinder;

    public float popupTimeCost;

    // The tip hides and is bound to nothing.
    public void _Close()
    {
        this.tipBinder = null;
        this.gameObject.SetActive(false);
    }

    public static List<RecipeProto> tmp_recipeList;

    public static Dictionary<int, int> tmp_incDic;

    // The count formats of AppendCountString: castCommaK writes thousands separators, and counts of ten thousand
    // and more in thousands with a K.
    public const int castComma = 0;

    public const int castCommaK = 1;

    public static void AppendCountString(System.Text.StringBuilder sb, int cast, long count)
    {
        if (cast == UIItemTip.castCommaK && (count >= 10000L || count <= -10000L))
        {
            sb.Append((count / 1000L).ToString("N0"));
            sb.Append('K');
            return;
        }
        sb.Append(count.ToString("N0"));
    }

	// The item tip open, if any.
	public static UIItemTip openedTip;

	public static void Close()
	{
		if (UIItemTip.openedTip != null)
		{
			UIItemTip.openedTip.gameObject.SetActive(false);
			UIItemTip.openedTip = null;
		}
	}
}
