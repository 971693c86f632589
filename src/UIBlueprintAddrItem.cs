/*
 * Holds one path-bar segment's references and the full path string it represents.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIBlueprintAddrItem : ManualBehaviour
{
    [SerializeField]
    public UIBlueprintBrowser browser;

    [SerializeField]
    public RectTransform rectTrans;

    [SerializeField]
    public Button button;

    [SerializeField]
    public Text nameText;

    [SerializeField]
    public Text slashText;

    public string fullPath;

    // Whether a click on the segment is taken.
    public bool responsive
    {
        get { return button != null && button.interactable; }
        set { if (button != null) { button.interactable = value; } }
    }

    public void setColor(Color color)
    {
        nameText.color = color;
        if (slashText != null)
        {
            slashText.color = color;
        }
    }

    /// <summary>
    /// Static, so one unserialized array is shared by every item.
    /// </summary>
    public static string[] splitter;
}
