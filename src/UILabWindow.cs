/*
 * Shows one lab of the local planet's factory, picked by _labId, and lets the player feed it and
 * switch what it does. Open takes the factory, player, history and research recipes, and the event
 * methods pair handlers on the product, back and item buttons. An item button moves all of one
 * item from the package into the lab's served counts. The product button steps the lab to the next
 * research recipe, and the back button sets it to research; each first gives the lab's items back.
 * Each update writes the building's name, mode, recipe, served items and progress into texts.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Text;

public class UILabWindow : ManualBehaviour
{
    [SerializeField]
    public RectTransform windowTrans;

    [SerializeField]
    public UIGenericMenuButton menuButton;

    [SerializeField]
    public GameObject menuButtonGroupGo;

    [SerializeField]
    public GameObject closeButtonGroupGo;

    [SerializeField]
    public Text titleText;

    [SerializeField]
    public Image powerIcon;

    [SerializeField]
    public Text powerText;

    [SerializeField]
    public Text stateText;

    [SerializeField]
    public UIButton alarmSwitchButton;

    [SerializeField]
    public Text alarmSwitchText;

    [SerializeField]
    public RectTransform tipsGroup;

    [SerializeField]
    public RectTransform speedGroup;

    [SerializeField]
    public GameObject[] centerObjs;

    [SerializeField]
    public Image[] speedArrows;

    [SerializeField]
    public Text speedText;

    [SerializeField]
    public UIButton[] itemButtons;

    [SerializeField]
    public Image[] itemIcons;

    [SerializeField]
    public Image[] itemIncs;

    [SerializeField]
    public Image[] itemPercents;

    [SerializeField]
    public Text[] itemCountTexts;

    [SerializeField]
    public Image[] itemLocks;

    [SerializeField]
    public UIButton backButton;

    [SerializeField]
    public UIButton productButton;

    [SerializeField]
    public Image productIcon;

    [SerializeField]
    public Image productPercent;

    [SerializeField]
    public Image extraProductPercent;

    [SerializeField]
    public Text productCountText;

    [SerializeField]
    public Text productLevelText;

    [SerializeField]
    public Text[] noTechTips;

    [SerializeField]
    public Text lackOfItemTip;

    [SerializeField]
    public Text labShareText;

    [Header("Colors & Settings")]
    [SerializeField]
    public Color powerNormalColor;

    [SerializeField]
    public Color powerLowColor;

    [SerializeField]
    public Color powerNormalIconColor;

    [SerializeField]
    public Color powerLowIconColor;

    [SerializeField]
    public Color powerOffColor;

    [SerializeField]
    public Color idleColor;

    [SerializeField]
    public Color workNormalColor;

    [SerializeField]
    public Color workStoppedColor;

    [SerializeField]
    public Color marqueeOnColor;

    [SerializeField]
    public Color marqueeOffColor;

    [SerializeField]
    public Sprite defaultTechIcon;

    [Header("Inc Settings")]
    [SerializeField]
    public RectTransform incInfoGroup;

    [SerializeField]
    public Text incEffectValueText;

    [SerializeField]
    public Text incEffectValueText2;

    [SerializeField]
    public Text incEffectTypeText;

    [SerializeField]
    public Image incSwitchButtonImage;

    [SerializeField]
    public Image incSwitchButtonThumb;

    [SerializeField]
    public Button incSwitchButton;

    [SerializeField]
    public Color incButtonColor1;

    [SerializeField]
    public Color incButtonColor2;

    [SerializeField]
    public Color incTextColor1;

    [SerializeField]
    public Color incTextColor2;

    public int _labId;

    public PlanetFactory factory;

    public FactorySystem factorySystem;

    public PowerSystem powerSystem;

    public Player player;

    public GameHistoryData history;

    public ItemProto[] matrixProtos;

    public RecipeProto[] matrixRecipes;

    public UIGame uiGame;

    public StringBuilder powerServedSB;

    public float productButtonCdTime;

    public float researchMarqTime;

    public Color textNormalColor;

    public Color arrowNormalColor;

    // The window works on the local factory's labs.
    public override void _OnOpen()
    {
        // A local planet must exist when the window opens; the factory and its systems are taken
        // from it once per open.
        this.factory = GameMain.data.localPlanet.factory;
        this.factorySystem = this.factory.factorySystem;
        this.powerSystem = this.factory.powerSystem;
        this.player = GameMain.data.mainPlayer;
        this.history = GameMain.history;
        // The matrix recipes are those of research type, in recipe table order, and the product
        // button cycles through them in that order.
        this.matrixRecipes = System.Array.FindAll(LDB.recipes.dataArray, (RecipeProto recipe) => recipe.Type == ERecipeType.Research);
    }

    public override void _OnRegEvent()
    {
        this.productButton.onClick += this.OnProductButtonClick;
        this.backButton.onClick += this.OnBackButtonClick;
        for (int i = 0; i < this.itemButtons.Length; i++)
        {
            // Each item button carries its own slot index as data, which OnItemButtonClick
            // receives as index.
            this.itemButtons[i].data = i;
            this.itemButtons[i].onClick += this.OnItemButtonClick;
        }
    }

    public override void _OnUnregEvent()
    {
        this.productButton.onClick -= this.OnProductButtonClick;
        this.backButton.onClick -= this.OnBackButtonClick;
        for (int i = 0; i < this.itemButtons.Length; i++)
        {
            this.itemButtons[i].onClick -= this.OnItemButtonClick;
        }
    }

    // The package's items of the button's slot go into the lab.
    public void OnItemButtonClick(int index)
    {
        int[] served;
        // Items and served counts follow the lab's mode, so a slot means a matrix while
        // researching and a recipe input otherwise.
        int[] itemIds = UILabWindow.ServedItems(this.factorySystem.labPool[this._labId], out served);
        // A slot past the end of the lab's item list does nothing.
        if (itemIds != null && index < itemIds.Length)
        {
            int inc;
            // It asks for the package's whole count of the item and adds whatever TakeItem returns
            // to the slot, dropping the inc it reports; with 30 in the package, 30 is requested.
            served[index] += this.player.package.TakeItem(itemIds[index], this.player.package.GetItemCount(itemIds[index]), out inc);
        }
    }

    // The lab's items and the counts served of them: researching, the items the techs take; making matrices, the
    // recipe's items.
    public static int[] ServedItems(LabComponent lab, out int[] served)
    {
        // The returned array is the one the lab holds, so writes through served change the lab.
        served = lab.researchMode ? lab.matrixServed : lab.served;
        return lab.researchMode ? LabComponent.matrixIds : lab.requires;
    }

    // A mode change gives the lab's items back to the package: those served and the products made.
    public void ReturnLabItems()
    {
        LabComponent lab = this.factorySystem.labPool[this._labId];
        // All three pairs go back whatever the current mode, so items from either mode are
        // returned.
        this.ReturnLabItems(lab.requires, lab.served);
        this.ReturnLabItems(LabComponent.matrixIds, lab.matrixServed);
        this.ReturnLabItems(lab.products, lab.produced);
    }

    public void ReturnLabItems(int[] itemIds, int[] counts)
    {
        // A null counts array skips the pair; itemIds is read at the same index, so it must be at
        // least as long as counts.
        for (int i = 0; counts != null && i < counts.Length; i++)
        {
            // Counts of zero or less are skipped.
            if (counts[i] > 0)
            {
                this.player.TryAddItemToPackage(itemIds[i], counts[i], 0, true);
            }
        }
    }

    // The lab makes matrices: those of the next matrix recipe (the first when it made none).
    public void OnProductButtonClick(int data)
    {
        // The items go back first, before SetFunction changes the lab's function.
        this.ReturnLabItems();
        int recipeId = this.factorySystem.labPool[this._labId].recipeId;
        // FindIndex gives -1 when the lab's recipe is none of the matrix recipes, and -1 + 1 picks
        // the first; with three recipes and the lab on index 2, (2 + 1) % 3 = 0 wraps back to the
        // first.
        int index = System.Array.FindIndex(this.matrixRecipes, (RecipeProto recipe) => recipe.ID == recipeId);
        this.factorySystem.labPool[this._labId].SetFunction(false, this.matrixRecipes[(index + 1) % this.matrixRecipes.Length].ID);
    }

    // The lab goes back to research.
    public void OnBackButtonClick(int data)
    {
        this.ReturnLabItems();
        this.factorySystem.labPool[this._labId].SetFunction(true, 0);
    }

    // It shows the lab's building by name and whether the lab researches or makes matrices, and which.
    public override void _OnUpdate()
    {
        LabComponent lab = this.factorySystem.labPool[this._labId];
        // The title is the name of the item proto of the lab's entity, not of its recipe.
        this.titleText.text = LDB.items.Select(this.factory.entityPool[lab.entityId].protoId).name;
        RecipeProto recipeProto = LDB.recipes.Select(lab.recipeId);
        // When Select gives null for the lab's recipe id, only the mode shows.
        this.stateText.text = (lab.researchMode ? "研究模式" : "生产模式").Translate() + ((recipeProto != null) ? (" " + recipeProto.name) : "");
        // The items served, and what the lab made: its products, or the hashes of the tech it researches.
        int[] served;
        int[] itemIds = UILabWindow.ServedItems(lab, out served);
        for (int i = 0; i < this.itemCountTexts.Length; i++)
        {
            // Texts past the lab's items are cleared; each of the others shows an item name and
            // its served count, for example the name followed by 12.
            this.itemCountTexts[i].text = (itemIds != null && i < itemIds.Length) ? (LDB.items.Select(itemIds[i]).name + " " + served[i]) : "";
        }
        TechState techState;
        // Research progress shows only when the history holds a state for the lab's tech;
        // otherwise the product line shows, even in research mode.
        if (lab.researchMode && this.history.techStates.TryGetValue(lab.techId, out techState))
        {
            this.productCountText.text = LDB.techs.Select(lab.techId).name + " " + techState.hashUploaded + "/" + techState.hashNeeded;
        }
        else
        {
            // Only the first product shows: its name, the count produced, and time over timeSpend.
            // A null or empty produced array clears the text.
            this.productCountText.text = (lab.produced != null && lab.produced.Length > 0) ? (LDB.items.Select(lab.products[0]).name + " " + lab.produced[0] + " (" + lab.time + "/" + lab.timeSpend + ")") : "";
        }
    }
}
