/*
 * Holds one key tip entry: widget groups for a mouse button alone, a key alone, a key with a mouse
 * button, or two keys, plus the three mouse button sprites and the index, slide and position
 * values of the entry.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIKeyTipNode : ManualBehaviour
{
    /// <summary>
    /// The key tips panel this node belongs to.
    /// </summary>
    public UIKeyTips tipManager;

    [SerializeField]
    public RectTransform rectTrans;

    [SerializeField]
    public RectTransform codeGroup;

    [SerializeField]
    public Image mouseImageGroup;

    [SerializeField]
    public Image mouseButtonImage;

    [SerializeField]
    public Text mouseButtonText;

    [SerializeField]
    public Image keyImageGroup;

    [SerializeField]
    public Text keyCodeText;

    [SerializeField]
    public Image combineMouseImageGroup;

    [SerializeField]
    public Image combineMouseButtonImage;

    [SerializeField]
    public Text combineMouseButtonText;

    [SerializeField]
    public Text combineKeyCodeText;

    [SerializeField]
    public Image doubleKeyImageGroup;

    [SerializeField]
    public Text doubleKey1CodeText;

    [SerializeField]
    public Text doubleKey2CodeText;

    [SerializeField]
    public Text tipTextComp;

    /// <summary>
    /// The three mouse button sprites are assigned in the inspector.
    /// </summary>
    [SerializeField]
    public Sprite mouseLeftButton;

    [SerializeField]
    public Sprite mouseRightButton;

    [SerializeField]
    public Sprite mouseMiddleButton;

    /// <summary>
    /// index, slide, targetSlide, desired and yPos are not serialized by the inspector attributes
    /// here.
    /// </summary>
    public int index;

    public float slide;

    public float targetSlide;

    public bool desired;

    public float yPos;
}
