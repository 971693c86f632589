/*
 * Describes one guide marker: serialized references to its rect, icon, collider image, texts, pin
 * and indicator buttons, a sprite per marker kind and enemy and normal colors. It also holds
 * unserialized data naming the tracked object (guide type, object and item id, position, radius),
 * plus cached camera, parent size and player references.
 */
using System;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.UI;

public class UISpaceGuideEntry : ManualBehaviour
{
    [SerializeField]
    public UISpaceGuide parent;

    [SerializeField]
    public RectTransform rectTrans;

    [SerializeField]
    public Image markIcon;

    [SerializeField]
    public Image collImage;

    [SerializeField]
    public Text nameText;

    [SerializeField]
    public Text distText;

    [SerializeField]
    public UIButton pinButton;

    [SerializeField]
    public UIButton indicatorButton;

    [SerializeField]
    public RectTransform pinRectTrans;

    [SerializeField]
    public RectTransform indicatorRectTrans;

    [SerializeField]
    public Sprite sunSprite;

    [SerializeField]
    public Sprite starSprite;

    [SerializeField]
    public Sprite hiveSprite;

    [SerializeField]
    public Sprite circleSprite;

    [SerializeField]
    public Sprite shipSprite;

    [SerializeField]
    public Sprite rocketSprite;

    [SerializeField]
    public Sprite arrowSprite;

    /// <summary>
    /// Unity matches saved values by field name, so renaming msgSpite would drop the assigned
    /// sprite unless the old name is mapped.
    /// </summary>
    [SerializeField]
    public Sprite msgSpite;

    [SerializeField]
    public Sprite dfcSprite;

    [SerializeField]
    public Color enemyColor;

    [SerializeField]
    public Color enemyTextColor;

    [SerializeField]
    public Color normalTextColor;

    [NonSerialized]
    public ESpaceGuideType guideType;

    [NonSerialized]
    public int objId;

    [NonSerialized]
    public int itemId;

    [NonSerialized]
    public Vector3 rpos;

    [NonSerialized]
    public float radius;

    /// <summary>
    /// These public fields have no attribute, so Unity still serializes them and inspector values
    /// persist.
    /// </summary>
    public bool forceRefresh;

    public int updateCounter;

    public GalaxyData galaxy;

    public Camera gameCamera;

    public RectTransform parentRectTrans;

    public float parentWidth;

    public float parentHeight;

    public Transform playerTrans;

    public Player player;

    public bool leftAlignShown;

    public bool mouseIn;

    public bool updateColor;

    public override bool _OnInit()
    {
        this.galaxy = GameMain.data.galaxy;
        this.player = GameMain.mainPlayer;
        this.playerTrans = this.player.transform;
        this.gameCamera = GameCamera.main;
        this.parentRectTrans = this.parent.rectTrans;
        return true;
    }

    // The entry shows the object: its mark, its name and its distance from the player (rpos, relative to the
    // player; the distance to its surface for an astro of that radius).
    public void Set(ESpaceGuideType _guideType, int _objId, Vector3 _rpos, float _radius)
    {
        guideType = _guideType;
        objId = _objId;
        rpos = _rpos;
        radius = _radius;
        switch (guideType)
        {
            case ESpaceGuideType.Star:
                markIcon.sprite = sunSprite;
                nameText.text = galaxy.StarById(objId).displayName;
                break;
            case ESpaceGuideType.Planet:
                markIcon.sprite = circleSprite;
                nameText.text = galaxy.PlanetById(objId).displayName;
                break;
            case ESpaceGuideType.DFHive:
                markIcon.sprite = hiveSprite;
                nameText.text = GameMain.data.spaceSector.dfHives[objId].starData.displayName + " hive";
                break;
            default:
                markIcon.sprite = shipSprite;
                nameText.text = "Logistic ship " + objId;
                break;
        }
        nameText.color = normalTextColor;
        distText.text = UISpaceGuideEntry.DistanceText(Math.Max(0.0, (double)rpos.magnitude - radius));
    }

    // A distance in light years from a tenth of one, in AU from a tenth of one, else in metres.
    public static string DistanceText(double dist)
    {
        if (dist >= 0.1 * GalaxyData.LY)
        {
            return (dist / GalaxyData.LY).ToString("0.00") + " ly";
        }
        if (dist >= 0.1 * GalaxyData.AU)
        {
            return (dist / GalaxyData.AU).ToString("0.00") + " AU";
        }
        return dist.ToString("0") + " m";
    }
}
