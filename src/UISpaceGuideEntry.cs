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
}
