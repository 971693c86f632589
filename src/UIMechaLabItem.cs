/*
 * Holds one lab item entry's parts: its transform, icon, count text, tip button and percent image,
 * with a warning and a normal color.
 */
using UnityEngine;
using UnityEngine.UI;
public class UIMechaLabItem : MonoBehaviour
{
    [SerializeField]
    public RectTransform trans;
    [SerializeField]
    public Image iconImage;
    [SerializeField]
    public Text countText;
    [SerializeField]
    public UIButton iconTip;
    [SerializeField]
    public Image percentImage;
    [SerializeField]
    public Color warningColor;
    [SerializeField]
    public Color normalColor;
    /// <summary>
    /// yTarget and itemId are NonSerialized and kept only at runtime, while the plain public y is
    /// saved with the object.
    /// </summary>
    [System.NonSerialized]
    public float yTarget;
    public float y;
    [System.NonSerialized]
    public int itemId;
    public double dblClickTime;
    public int dblClickObj;
    public void Awake()
    {
    }
    public void SetItem(int id)
    {
    }
    public void Refresh()
    {
    }
    public void Update()
    {
    }
    public void OnItemIconClick(int obj)
    {
    }
}
