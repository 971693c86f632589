using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class UIMarkerColorEntry : MonoBehaviour
{
    [SerializeField]
    public RectTransform rect;
    [SerializeField]
    public Image colorImage;
    [SerializeField]
    public Image selectedImage;
    [SerializeField]
    public UIButton button;

    public int color;

    public bool isPointerEnter
    {
        get { return button.isPointerEnter; }
    }

    public void SetData(int colorId)
    {
        color = colorId;
        colorImage.color = MarkerComponent.colors[colorId];
        selectedImage.enabled = colorId == 0;
        // The button's clicks hand its data: the marker window takes it as the colour.
        button.data = colorId;
    }

    // The colour index the entry shows.
    public int index
    {
        get { return color; }
    }

    public RectTransform rectTransform
    {
        get { return rect; }
    }

    // A left or right click on the entry, with its colour index.
    public event System.Action<int> onColorClickEvent;

    public event System.Action<int> onRightClickEvent;

    // The entry shows the colour (the preset colours repeat over the indices).
    public void SetColor(int colorId)
    {
        color = colorId;
        colorImage.color = MarkerComponent.colors[colorId % MarkerComponent.colors.Length];
    }

    // A preset entry: its colour, its mark's colour, and its button's clicks raised with the colour.
    public void Fill(int colorId, Color selectedColor)
    {
        SetColor(colorId);
        selectedImage.color = selectedColor;
        button.onClick.AddListener(OnButtonClick);
        button.onRightClick.AddListener(OnButtonRightClick);
    }

    public void OnButtonClick(int data)
    {
        if (onColorClickEvent != null)
        {
            onColorClickEvent(color);
        }
    }

    public void OnButtonRightClick(int data)
    {
        if (onRightClickEvent != null)
        {
            onRightClickEvent(color);
        }
    }
}
