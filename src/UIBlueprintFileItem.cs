/*
 * One tile in the browser grid, for a folder or a blueprint file. SetItemLayout stores the path,
 * sets the column x and fills in the name and five icons; PlaceFileItem in the browser adds the
 * row. A click highlights this tile and clears the others. A double click enters the folder
 * through the browser or opens the file in the blueprint inspector.
 */
using static GameSave;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class UIBlueprintFileItem : ManualBehaviour
{
    [SerializeField] public UIBlueprintBrowser browser;
    [SerializeField] public RectTransform rectTrans;
    [SerializeField] public UIButton uibutton;
    [SerializeField] public Button button;
    [SerializeField] public Image bgImage;
    [SerializeField] public Text shortText;
    [SerializeField] public Image iconImage0;
    [SerializeField] public Image iconImage1;
    [SerializeField] public Image iconImage2;
    [SerializeField] public Image iconImage3;
    [SerializeField] public Image iconImage4;
    [SerializeField] public Sprite fileSprite;
    [SerializeField] public Sprite folderSprite;
    [SerializeField] public Sprite fileSpriteGrey;
    [SerializeField] public Sprite folderSpriteGrey;

    public bool isDirectory;
    public string fullPath;
    public string shortName;
    public int iconId0;
    public int iconId1;
    public int iconId2;
    public int iconId3;
    public int iconId4;

    public const int kMargin = 10;
    public const int kWidth = 100;
    public const int kHeight = 110;
    public const int kColCount = 8;

    public static BlueprintData _tmp_header_bp;

    // for position set, use SetItemLayout.
    public int position { get { return (int)rectTrans.localPosition.x; } set { rectTrans.localPosition = new Vector3(value, 0, 0); } }
    public static string[] splitter = { "\\" };

    public float time;
    public float lastClickTime;

    public override void _OnCreate()
    {
    }

    public override void _OnDestroy()
    {
    }

    public override bool _OnInit()
    {
        // onClick is added to, but onDoubleClick is assigned. _OnFree sets both to null, which
        // drops every subscriber, not just these.
        uibutton.onClick += (int obj) => OnThisClick();
        uibutton.onDoubleClick = (int obj) => OnThisDoubleClick();
        return true;
    }

    public override void _OnFree()
    {
        uibutton.onClick = null;
        uibutton.onDoubleClick = null;
    }

    public override void _OnRegEvent()
    {
    }

    public override void _OnUnregEvent()
    {
    }

    public override void _OnOpen()
    {
        time = 0;
    }

    public override void _OnClose()
    {
        time = 0;
    }

    public override void _OnUpdate()
    {
        // Counts seconds since the tile was opened or last clicked.
        time += Time.deltaTime;
    }

    public int SetItemLayout(int index, bool isdir, string path, string shortname)
    {
        isDirectory = isdir;
        fullPath = path;
        shortName = shortname;
        // Only the column is set here. For example, index 10 gives 2·110 + 10 = 230, and the
        // browser sets the row y.
        position = (index % kColCount) * (kMargin + kWidth) + kMargin;

        if (isDirectory)
        {
            bgImage.sprite = folderSprite;
            SetThumbnailLayout(shortName);
        }
        else
        {
            bgImage.sprite = fileSprite;
            // The blueprint is loaded again for its name and icons. The browser skips files that
            // fail to load before placing a tile.
            SetThumbnailLayout(UIBlueprintHelper.LoadBlueprint(path));
        }
        return index + 1;       
    }

    public void SetThumbnailLayout(BlueprintData blueprint)
    {
        // Icons sit at x = 10 + 53·i (10, 63, 116, 169, 222), y -43, 24 px. icons[0..4] are read
        // directly, so the blueprint needs five entries.
        shortText.supportRichText = blueprint.shortName.IndexOf('<') != -1;
        shortText.text = blueprint.shortName;
        SetIconRect(iconImage0.transform as RectTransform, 10 + 23*0 + 30*0, -43, 24);
        SetImageIcon(iconImage0, blueprint.icons[0]);
        SetIconRect(iconImage1.transform as RectTransform, 10 + 23*1 + 30*1, -43, 24);
        SetImageIcon(iconImage1, blueprint.icons[1]);
        SetIconRect(iconImage2.transform as RectTransform, 10 + 23*2 + 30*2, -43, 24);
        SetImageIcon(iconImage2, blueprint.icons[2]);
        SetIconRect(iconImage3.transform as RectTransform, 10 + 23*3 + 30*3, -43, 24);
        SetImageIcon(iconImage3, blueprint.icons[3]);
        SetIconRect(iconImage4.transform as RectTransform, 10 + 23*4 + 30*4, -43, 24);
        SetImageIcon(iconImage4, blueprint.icons[4]);
    }

    public void SetThumbnailLayout(string foldername)
    {
        // index is raised before each use, so a folder shows items 1 to 5 of the item table as its
        // icons.
        int index = 0;
        shortText.supportRichText = foldername.IndexOf('<') != -1;
        shortText.text = foldername;
        SetIconRect(iconImage0.transform as RectTransform, 10 + 23*0 + 30*0, -43, 24);
        SetImageIcon(iconImage0, (index += 1));
        SetIconRect(iconImage1.transform as RectTransform, 10 + 23*1 + 30*1, -43, 24);
        SetImageIcon(iconImage1, (index += 1));
        SetIconRect(iconImage2.transform as RectTransform, 10 + 23*2 + 30*2, -43, 24);
        SetImageIcon(iconImage2, (index += 1));
        SetIconRect(iconImage3.transform as RectTransform, 10 + 23*3 + 30*3, -43, 24);
        SetImageIcon(iconImage3, (index += 1));
        SetIconRect(iconImage4.transform as RectTransform, 10 + 23*4 + 30*4, -43, 24);
        SetImageIcon(iconImage4, (index += 1));
    }

    public void SetIconsLayout(BlueprintData blueprint)
    {
        // x = 56·(i % 5), y = 32·(i / 5). For the five icons this gives x 0, 56, 112, 168, 224 and
        // y 0.
        SetIconRect(iconImage0.transform as RectTransform, ((0%5) * 26 + (0%5)*30), ((0/5)*32), 24);
        SetImageIcon(iconImage0, blueprint.icons[0]);
        SetIconRect(iconImage1.transform as RectTransform, ((1%5) * 26 + (1%5)*30), ((1/5)*32), 24);
        SetImageIcon(iconImage1, blueprint.icons[1]);
        (iconImage1.transform as RectTransform).anchoredPosition = new Vector2((1%5) * 26 + (1%5)*30, 0);
        SetIconRect(iconImage2.transform as RectTransform, ((2%5) * 26 + (2%5)*30), ((2/5)*32), 24);
        SetImageIcon(iconImage2, blueprint.icons[2]);
        SetIconRect(iconImage3.transform as RectTransform, ((3%5) * 26 + (3%5)*30), ((3/5)*32), 24);
        SetImageIcon(iconImage3, blueprint.icons[3]);
        SetIconRect(iconImage4.transform as RectTransform, ((4%5) * 26 + (4%5)*30), ((4/5)*32), 24);
        SetImageIcon(iconImage4, blueprint.icons[4]);
    }

    public void SetIconRect(RectTransform rct, int x, int y, int w)
    {
        rct.anchoredPosition = new Vector2(x, y);
        rct.sizeDelta = new Vector2(w, w);
    }

    public void SetImageIcon(Image image, int icon)
    {
        // There is no placeholder branch: every id, 0 included, is looked up in the item table,
        // and a null entry gives a null sprite.
        image.sprite = LDB.items.itemContainer[icon]?.iconSprite;
    }
    
    public void OnThisClick()
    {
        time = 0;
        bgImage.color = Color.grey;
        // Two clicks less than 0.1 s apart count as a double click. lastClickTime 0 means no click
        // is pending, and resetting it makes a third click start over.
        if (lastClickTime != 0 && Time.time-lastClickTime < 0.1)
        { // dclick
            OnThisDoubleClick();
            lastClickTime = 0;
        }
        else
        {
            // The whole pool is un-highlighted, hidden tiles included, before this tile is greyed.
            browser.fileItems.ForEach(f=>f.bgImage.color = Color.white);
            bgImage.color = Color.grey;
            lastClickTime = Time.time;
        }
    }
    
    public void OnThisDoubleClick()
    {
        // Setting time to -0.3 puts the counter 0.3 s below zero.
        time = -0.3f;
        if (isDirectory)
        {
            // This does the same as the browser's EnterDirectory.
            browser.SetCurrentDirectory(fullPath);
            browser.RefreshCurrentFolder();
        }
        else
        {
            browser.inspector.EnterFile(fullPath);
        }
    }
}
