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
    }
}
