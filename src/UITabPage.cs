/*
 * Holds one tab's state: its parent control, title, button image, close button, content, selected
 * and normal colors, close and drag permissions, and pointer and drag flags.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

[ExecuteInEditMode]
public class UITabPage : MonoBehaviour
{
    public UITabControl ParentTabControl;
    [SerializeField]
    public Text TitleText;
    [SerializeField]
    public Image TabButtonImage;
    [SerializeField]
    public RectTransform CloseButton;
    public RectTransform PageContent;
    public GameObject ContentObject;
    public Color SelectedColor;
    public Color NormalColor;
    public bool CanClose;
    public bool CanDrag;
    public string title;
    public bool _selected;
    /// <summary>
    /// The target x, width and height are plain floats, and nothing here limits their range.
    /// </summary>
    public float xTar;
    public float wTar;
    public float hTar;
    public bool mouseOver;
    public bool isPressing;
    public bool isDragging;
    public Vector3 dragBeginPos;
    public Vector2 dragBeginAp;
}
